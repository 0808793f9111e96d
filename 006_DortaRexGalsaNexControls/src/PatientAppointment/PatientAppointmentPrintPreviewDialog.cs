/*
 * Builds an unbound grid of the given appointments in list order and hands it to a
 * RadGridViewPrintDocument, which the base preview dialog shows. The grid exists only for printing
 * and is disposed with the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.PatientAppointment
{
    /// <summary>
    /// The print preview of the appointments of a period: one row each with its time, resident,
    /// title, location and details, printed as the grids of the program print.
    /// </summary>
    public class PatientAppointmentPrintPreviewDialog : PrintPreviewDialog
    {
        private readonly RadGridView _grid = new RadGridView();

        public PatientAppointmentPrintPreviewDialog(List<Objects.ReadOnly.PatientAppointment.PatientAppointment> appointments, DateTime start, DateTime end)
        {
            _grid.AddGridTextColumn("Scheduled", "Scheduled", 140);
            _grid.AddGridTextColumn("Resident", "Resident", 140);
            _grid.AddGridTextColumn("Title", "Title", 140);
            _grid.AddGridTextColumn("Location", "Location", 120);
            _grid.AddGridTextColumn("Details", "Details", 200);
            foreach (var appointment in appointments)
            {
                // Values are added by position, so their order must match the five columns added
                // above.
                _grid.Rows.Add(appointment.ScheduledDateTime.ToString(DateFormat.LongDateShortTimeFormat),
                    appointment.LastFirstNames, appointment.Title, appointment.Location, appointment.Details);
            }

            Text = "Print Preview";
            // The title gives the period as short dates; for example, a start and end on the same
            // day print the same date twice.
            Document = new RadGridViewPrintDocument(_grid,
                $"Resident Appointments {start.ToString(DateFormat.ShortDateFormat)} - {end.ToString(DateFormat.ShortDateFormat)}");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The grid is not added to any Controls collection here, so the dialog disposes it
                // itself.
                _grid.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
