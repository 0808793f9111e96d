using System;
using System.IO;
using System.Linq;
using System.Text;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Utilities
{
    /// <summary>
    /// Writes a facility's active medication orders to a data file for the RxPertise review
    /// service: a header line, then one pipe-delimited line per order with its resident, room,
    /// medication, strength, form, Rx number, instructions and start and end dates. A pipe or line
    /// break inside a value becomes a space.
    /// </summary>
    public class RXpertiseExport
    {
        private readonly AssistedLivingCenter _alc;
        private readonly string _fileName;

        public RXpertiseExport(AssistedLivingCenter alc, string fileName)
        {
            _alc = alc;
            _fileName = fileName;
        }

        public void ExportToFile()
        {
            var orders = MedTreatmentList.GetForALC(_alc.OrganizationId, true, true, false);
            using (var writer = new StreamWriter(_fileName, false, Encoding.UTF8))
            {
                writer.WriteLine(Line("H", _alc.Name, _alc.OrganizationGUID.ToString(), DateTime.Now.ToString("s")));
                foreach (var order in orders.OrderBy(o => o.Name).ThenBy(o => o.Description))
                {
                    writer.WriteLine(Line("M", order.PatientGuid.ToString(), order.Name, order.RoomNumber, order.Description,
                        order.DrugStrength, order.DrugForm, order.PharmacyRXCode, order.Instructions,
                        order.StartDateActual.ToString("yyyy-MM-dd"), order.EndDateActual.ToString("yyyy-MM-dd")));
                }
            }
        }

        private static string Line(params string[] values)
        {
            return string.Join("|", values.Select(v => (v ?? string.Empty).Replace('|', ' ').Replace('\r', ' ').Replace('\n', ' ')));
        }
    }
}
