/*
 * Names fixed Start/End pairs for blocks of right numbers that run without gaps from 1 to 224 and
 * match the ranges in BaseSecurityConfig's comments. PermissionMaskLength is 225, one more than
 * the last End. The constructor is private, so only the seven instances below are created.
 */
using System.Runtime.CompilerServices;

namespace GalsaNex.Security
{
    public class SecurityGroupRange
    {
        public int Start { get; set; }

        public int End { get; set; }
        private SecurityGroupRange(int start, int end)
        {
            Start = start;
            End = end;
        }

        public static SecurityGroupRange Base = new SecurityGroupRange(1, 99);
        public static SecurityGroupRange Assessment = new SecurityGroupRange(100, 124);
        public static SecurityGroupRange Analytics = new SecurityGroupRange(125, 149);
        public static SecurityGroupRange Billing = new SecurityGroupRange(150, 174);
        public static SecurityGroupRange LeadsTracking = new SecurityGroupRange(175, 199);
        public static SecurityGroupRange IncidentReports = new SecurityGroupRange(200, 209);
        public static SecurityGroupRange TeltaLorManager = new SecurityGroupRange(210, 224);
        public static int PermissionMaskLength = 225;
    }
}
