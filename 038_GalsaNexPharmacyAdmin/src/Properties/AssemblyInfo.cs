using System.Runtime.InteropServices;

// The program's GUID: the dashboards of 006 (BaseDashboardControl.Organization) read it from the
// entry assembly and show the current pharmacy's data for this one.
[assembly: Guid("95612cd2-580b-4ea8-9145-25fe9a734345")]
