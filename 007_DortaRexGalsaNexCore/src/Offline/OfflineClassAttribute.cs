using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Core.Offline {
	/// <summary>
	/// This Class attribute defines which operations are allowed offline and what the defaults are for this class
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class OfflineClassAttribute : System.Attribute {
		/// <summary>
		/// Each setting is stored as nullable so an unset value falls back to the default in its
		/// getter.
		/// </summary>
		Nullable<bool> _canFetch;
		public bool CanFetch {
			get { return _canFetch ?? true; }
			set { _canFetch = value; }
		}
		Nullable<bool> _canUpdate;
		Nullable<bool> _canCreate;
		public bool CanCreate {
			// When CanCreate is unset it follows CanUpdate, so allowing offline updates also
			// allows creates unless CanCreate is set to false.
			get { return _canCreate ?? CanUpdate; }
			set { _canCreate = value; }
		}
		public bool CanUpdate {
			get { return _canUpdate ?? false; }
			set { _canUpdate = value; }
		}
		Nullable<bool> _canDelete;
		public bool CanDelete {
			get { return _canDelete ?? false; }
			set { _canDelete = value; }
		}
		Nullable<bool> _preferSaveLocal;
		public bool PreferSaveLocal {
			get { return _preferSaveLocal ?? false; }
			set { _preferSaveLocal = value; }
		}
		Nullable<bool> _preferFetchLocal;
		public bool PreferFetchLocal {
			get { return _preferFetchLocal ?? false; }
			set { _preferFetchLocal = value; }
		}
		Nullable<bool> _forceRemoteCall;
		/// <summary>
		/// This attribute forces any CAM method that does a remote call to attempt a remote call if there is any way possible.
		/// It will attempt to change your type of connectivity from offline to offline, to offline to connected.
		/// </summary>
		public bool ForceRemoteCall {
			get { return _forceRemoteCall ?? false; }
			set { _forceRemoteCall = value; }
		}
		Nullable<bool> _incrementCount;
		public bool IncrementCount {
			get { return _incrementCount ?? true; }
			set { _incrementCount = value; }
		}
		/// <summary>
		/// Results are cached per type, including types without the attribute, which get an
		/// instance with all defaults.
		/// </summary>
		private static Dictionary<Type, OfflineClassAttribute> _offlineAttributes = new Dictionary<Type, OfflineClassAttribute>();
		internal static OfflineClassAttribute FromType(Type objType) {
			lock (_offlineAttributes) {
				if (!_offlineAttributes.ContainsKey(objType)) {
					// Attributes on base classes are included, and only the first one found is
					// used.
					object[] attrs = objType.GetCustomAttributes(typeof(OfflineClassAttribute), true);
					if (attrs.Length > 0) {
						_offlineAttributes.Add(objType, (OfflineClassAttribute)attrs[0]);
					}
					else {
						_offlineAttributes.Add(objType, new OfflineClassAttribute());
					}
				}
				return _offlineAttributes[objType];
			}
		}

		Nullable<bool> _preferSaveRemote;
		public bool PreferSaveRemote {
			get { return _preferSaveRemote ?? false; }
			set { _preferSaveRemote = value; }
		}
	}
}
