/*
 * Holds the flattened rows that the order and patient change reports bind to. The expansion
 * methods in ReportWriter turn each changed field of a source record into one row, repeating that
 * record's identifying data on every row.
 */
namespace GalsaNex.Pharmacy.DataInterface.Reports
{
    using GalsaNex.Pharmacy.DataInterface.Data;
    using System;

    /// <summary>
    /// One row per changed field of an order. ChangeNumber groups the rows that came from the same
    /// order, and Room is set to an empty string by the expansion.
    /// </summary>
    public class OrderChangeDataContainer
    {
        public OrderChangeDataContainer()
        {
        }

        public int ChangeNumber { get; set; }
        public string RXNumber { get; set; }
        public string Title { get; set; }
        public string Instructions { get; set; }
        public string FullName { get; set; }
        public string Room { get; set; }
        public string PatientId { get; set; }
        public string FieldName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public DateTime EventDateTime { get; set; }
        public string User { get; set; }
    }

    /// <summary>
    /// The patient version of the order row, without the order fields. Rows sharing a ChangeNumber
    /// came from the same patient record.
    /// </summary>
    public class PatientChangeDataContainer
    {
        public int ChangeNumber { get; set; }
        public string FullName { get; set; }
        public string Room { get; set; }
        public string PatientId { get; set; }
        public string FieldName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public DateTime EventDateTime { get; set; }
        public string User { get; set; }
    }
}
