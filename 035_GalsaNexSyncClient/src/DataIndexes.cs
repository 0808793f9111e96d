/*
 * Holds a list of IndexSpec entries that describe nonclustered indexes, built either from a fixed
 * set of table and column pairs or from a DataTable of index metadata. The parameterless
 * constructor fills seven predefined specs across five tables. The DataTable constructor copies
 * TABLE_NAME and INDEX_NAME from each row, and reads column names only when the table has a
 * ColumnNames column. Each IndexSpec then renders its own CREATE statement.
 */
using System.Collections.Generic;
using System.Data;

namespace GalsaNex.Sync.Client {
    class DataIndexes : List<IndexSpec> {

        public DataIndexes() {
            Add(new IndexSpec() { TableName = "tblTreatmentResult", IndexName = "IX_tblTreatmentResult_TreatmentGUID_Client", ColumnNames = new List<string> { "TreatmentGUID", "AdministeredTime" } });
            Add(new IndexSpec() { TableName = "tblTreatment", IndexName = "IX_tblTreatment_PatientGUID_Client", ColumnNames = new List<string> { "PatientGUID", " GUID" } });
            Add(new IndexSpec() { TableName = "tblPatient", IndexName = "IX_tblPatient_PatientGUID_Client", ColumnNames = new List<string> { "PatientGUID" } });
            Add(new IndexSpec() { TableName = "tblPatient", IndexName = "IX_tblPatient_CartGUID_Client", ColumnNames = new List<string> { "CartGUID" } });
            Add(new IndexSpec() { TableName = "tblTreatmentSchedule", IndexName = "IX_tblTreatmentSchedule_TreatmentGUID_Client", ColumnNames = new List<string> { "TreatmentGUID" } });
            Add(new IndexSpec() { TableName = "tblTreatmentSchedule", IndexName = "IX_tblTreatmentSchedule_SplitGUID_Client", ColumnNames = new List<string> { "SplitGUID" } });
            Add(new IndexSpec() { TableName = "tblTreatmentSplit", IndexName = "IX_tblTreatmentSplit_TreatmentGUID_Client", ColumnNames = new List<string> { "TreatmentGUID" } });
        }

        /// <summary>
        /// Rows read from metadata that lacks a ColumnNames column leave ColumnNames null, so
        /// IndexSpec.CreateIndexSql returns an empty string for them.
        /// </summary>
        public DataIndexes(DataTable indexInformation) {
            foreach (DataRow row in indexInformation.Rows) {
                var spec = new IndexSpec {
                    TableName = row["TABLE_NAME"].ToString(),
                    IndexName = row["INDEX_NAME"].ToString() };

                if (indexInformation.Columns.Contains("ColumnNames")) {
                    // Split keeps surrounding whitespace, so "A, B" yields "A" and " B", and both
                    // go into the index script as they are.
                    var cols = row["ColumnNames"].ToString().Split(',');
                    spec.ColumnNames = new List<string>();
                    spec.ColumnNames.AddRange(cols);
                }
                Add(spec);
            }
        }
    }
}
