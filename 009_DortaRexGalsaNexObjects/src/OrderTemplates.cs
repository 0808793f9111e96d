/*
 * Holds the order templates of one category, fetched by category GUID through the data portal.
 * GetList stores that GUID on the list so Add can give each new template the same category. The
 * GUID is also registered for the mobile formatter, so a transferred list keeps it.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects
{
	[Serializable()]
    public class OrderTemplates : BusinessListBase<OrderTemplates, OrderTemplate>
    {
        #region Business Methods
        /// <summary>
        /// AddNew creates the item and adds it to the list; this method then sets the item's
        /// category from the list and its treatment from the argument.
        /// </summary>
        public OrderTemplate Add(Guid treatGUID)
        {
			OrderTemplate obj = AddNew();
			obj.CategoryGUID = _categoryGUID;
            obj.TreatmentGUID = treatGUID;
            return obj;
        }

        /// <summary>
        /// Linear search by key; returns null when no template in the list has that GUID.
        /// </summary>
        public OrderTemplate this[Guid templateGuid]
        {
            get
            {
                foreach (OrderTemplate template in this)
                {
					if (template.GUID == templateGuid)
					{
						return template;
					}
				}
			 
			    return null;
			}
		}
        #endregion

        private Guid _categoryGUID;


        #region Constructors

		private OrderTemplates()
		{
			AllowEdit = true;
			AllowNew = true;
			AllowRemove = true;
		}

        #endregion

        #region Factory Methods

        /// <summary>
        /// Builds an empty editable list without a fetch and, unlike GetList, stores no category
        /// GUID.
        /// </summary>
        public static OrderTemplates Create()
        {
            return new OrderTemplates();
        }

        public static OrderTemplates GetList(Guid categoryGuid)
        {
            var list = DataPortal.Fetch<OrderTemplates>(
                new ListCriteria(typeof (OrderTemplates))
                {
                    Filter = ExtraFilter.Equals("CategoryGuid", categoryGuid)
                });
            list._categoryGUID = categoryGuid;
            return list;
        }

        #endregion

        #region MobileFormatter (state management)

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_categoryGUID", ref _categoryGUID, getState);
        }

        #endregion //MobileFormatter
    }
}
