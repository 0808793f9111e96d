/*
 * Implements IVitalsToRecordObject as a plain holder with a record flag and six settable strings,
 * and DataToRecordCount reports six to match them. PropertyChanged is declared but nothing here
 * raises it.
 */
using System.ComponentModel;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
		class VitalSignHolder : IVitalsToRecordObject
		{
				#region IVitalsToRecordObject Members

				public event PropertyChangedEventHandler PropertyChanged;

				public bool RecordData
				{
						get;
						set;
				}

				public int DataToRecordCount
				{
						get { return 6; }
				}

				public string DataToRecord
				{
						get;
						set;
				}

				public string DataToRecord2
				{
						get;
						set;
				}

				public string DataToRecord3
				{
						get;
						set;
				}

				public string DataToRecord4
				{
						get;
						set;
				}

				public string DataToRecord5
				{
						get;
						set;
				}

				public string DataToRecord6
				{
						get;
						set;
				}

				#endregion
		}
}
