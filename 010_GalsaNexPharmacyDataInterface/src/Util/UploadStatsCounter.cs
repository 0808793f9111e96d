/*
 * Keeps separate update counts for patients and orders. Add folds in another counter's totals.
 * Clear swaps in fresh zeroed objects, so references taken earlier keep their old values.
 */
namespace GalsaNex.Pharmacy.DataInterface.Util
{
	public class UploadStatsCounter
	{

		#region Constructors

        public UploadStatsCounter()
        {
            Clear();
        }

		#endregion

		#region Properties


		public UpdateStats Patients { get; private set; }


		public UpdateStats Orders { get; private set; }

		#endregion

		#region Methods

        public void Add(UploadStatsCounter newCounter)
        {
            Patients.Add(newCounter.Patients);
            Orders.Add(newCounter.Orders);
        }

		public void Clear()
        {
            Patients = new UpdateStats();
            Orders = new UpdateStats();
        }
		
		#endregion

	}
}
