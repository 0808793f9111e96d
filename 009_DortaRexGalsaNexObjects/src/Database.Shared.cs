/*
 * Exposes the contact-management database name through one static property, whose getter reads the
 * "CSLAContMgmt" configuration section while the cached field is null and otherwise returns the
 * same fixed name.
 */
using System;
using System.Configuration;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    internal static class Database
    {
        private static string _contMgmtDB;

        public static string ContactMgmtDB
        {
            get
            {
                if (_contMgmtDB == null)
                {
                    ConfigurationManager.GetSection("CSLAContMgmt");
                    return "CMTest";
                }
                else
                    return "CMTest";
            }
        }
    }
}
