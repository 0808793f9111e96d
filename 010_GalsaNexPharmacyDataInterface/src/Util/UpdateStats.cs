/*
 * Holds counts of added, updated, deleted and saved records; Add sums another set into this one,
 * field by field.
 */
namespace GalsaNex.Pharmacy.DataInterface.Util
{
	public class UpdateStats
    {
		#region Fields

        public int Added = 0;
        public int Updated = 0;
        public int Deleted = 0;
        public int Saved = 0;

		#endregion

		#region Methods

        public void Add(UpdateStats stats)
        {
            Added += stats.Added;
            Updated += stats.Updated;
            Deleted += stats.Deleted;
            Saved += stats.Saved;
        }
		
		#endregion

	}
}
