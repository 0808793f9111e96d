/*
 * Describes one selectable role as a MobileObject. Every property is fixed at construction except
 * Selected, which starts false and can be changed. The private parameterless constructor leaves
 * all fields at their default values, and RegisterState lists all eight fields, so serializing and
 * restoring the object keeps the selection state.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.FuncRoles
{
    [Serializable]
    public class FuncRoleSelector : MobileObject, IFuncRoleSelector
    {
        private FuncRoleSelector() { }

        /// <summary>
        /// orgId may be null, and tag can hold any object; both are stored as given.
        /// </summary>
        public FuncRoleSelector(Guid guid, FuncRoleType type, string name, string title, string organization, int? orgId, object tag)
        {
            _guid = guid;
            _type = type;
            _name = name;
            _title = title;
            _organization = organization;
            _organizationId = orgId;
            _tag = tag;
        }

        private Guid _guid;
        private FuncRoleType _type;
        private string _name;
        private string _title;
        private string _organization;
        private int? _organizationId;
        private object _tag;
        private bool _selected;

        #region IRole Members

        public Guid Guid { get { return this._guid; } }
        public FuncRoleType Type { get { return this._type; } }
        public string Name { get { return this._name; } }
        public string Title { get { return this._title; } }
        public string Organization { get { return this._organization; } }
        public int? OrganizationId { get { return this._organizationId; } }
        public object Tag { get { return this._tag; } }
        /// <summary>
        /// This is the only property with a setter.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }

            set
            {
                _selected = value;
            }
        }

        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // The keys are the field names, and Tag is registered as an untyped object.
            GetOrSet(info, "_guid", ref this._guid, getState);
            GetOrSet(info, "_type", ref this._type, getState);
            GetOrSet(info, "_name", ref this._name, getState);
            GetOrSet(info, "_title", ref this._title, getState);
            GetOrSet(info, "_organization", ref this._organization, getState);
            GetOrSet(info, "_organizationId", ref this._organizationId, getState);
            GetOrSet(info, "_tag", ref this._tag, getState);
            GetOrSet(info, "_selected", ref this._selected, getState);

        }

    }

}
