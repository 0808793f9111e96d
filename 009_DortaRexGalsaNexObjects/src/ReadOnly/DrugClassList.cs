/*
 * Fetches every drug category and gives each child whose parent is in the same list a combined
 * title. It then sorts the list by FullTitle.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	[Serializable]
	public class DrugClassList : ValmenexHibernateROBusinessListBase<DrugClassList, DrugClassInfo>
	{

		DrugClassList()
		{
			// require use of factory method

		}


		public static DrugClassList Get()
		{
			var list = DataPortal.Fetch<DrugClassList>(new ListCriteria(typeof(DrugClassList)));

			foreach (var childClass in list)
			{
				if (childClass.ParentId.HasValue)
				{
					// A parent id with no match in the list leaves the child's FullTitle equal to
					// its Title.
					var parent = list.FirstOrDefault(x => x.Id == childClass.ParentId.Value);

					if (parent != null)
					{
						childClass.BuildFullTitle(parent.Title);
					}
				}
			}

			list.Sort("FullTitle");

			return list;
		}

	}
}
