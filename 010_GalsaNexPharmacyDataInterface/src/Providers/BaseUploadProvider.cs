/*
 * Base for upload providers: keeps a title and a flags value of supported upload methods, builds
 * its configuration on first access and routes that configuration's change and reset events to
 * overridable hooks. Derived providers override the Insert methods they handle; the others throw
 * NotImplementedException.
 */
using System;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataInterface.Providers
{
	public abstract class BaseUploadProvider : IUploadDataProvider
	{
		private ConfigData _configData;

		private string _title;
		private UploadMethods _supportedMethods;

		public BaseUploadProvider(string title, UploadMethods supportedMethods)
		{
			_title = title;
			_supportedMethods = supportedMethods;
		}

		public abstract UserControl UploadConfigPanel { get; }

		#region ICoreProvider Members

		public event TraceMessageEventHandler TraceMessage;

		public string Title
		{
			get { return _title; }
		}

		public ConfigData Config
		{
			get
			{
				// The configuration is created once, and its DataChanged and DataReset handlers
				// are attached only here, so OnConfigChanged and OnConfigReset fire only for the
				// object built by this getter.
				if (_configData == null)
				{
					_configData = new ConfigData(this);
					_configData.DataChanged += _configData_DataChanged;
					_configData.DataReset += _configData_DataReset;
				}
				return _configData;
			}
		}

		#endregion

		#region IUploadDataProvider Members

		public void Reset()
		{
			this.OnReset();
		}

		/// <summary>
		/// Any shared flag is enough: with supported Admit|Discharge, asking for Admit|ReAdmit
		/// returns true because Admit overlaps, while a value with no flags set returns false.
		/// </summary>
		public bool SupportsMethod(UploadMethods method)
		{
			return (method & _supportedMethods) != 0;
		}

		/// <summary>
		/// BaseProcessor.ProcessData sends all items as one "-ALL-" batch only when this returns
		/// true; with this default it processes each BatchGroup separately.
		/// </summary>
		public virtual bool SupportsCombiningFor(UploadGroup group)
		{
			//defaults to false in base class
			return false;
		}
		public virtual bool SupportsBatchesFor(UploadMethods method)
		{
			//defaults to false in base class
			return false;
		}

		public virtual string InsertPatientChange(string adtCommand)
		{
			throw new NotImplementedException("InsertPatientChange not implemented by " + this.GetType().Name);
		}

		public virtual string InsertOrderChange(string orderChangeCommand)
		{
			throw new NotImplementedException("InsertOrderChange not implemented by " + this.GetType().Name);
		}

		public virtual string InsertReorder(string insertReorderCommand)
		{
			throw new NotImplementedException("InsertReorder not implemented by " + this.GetType().Name);
		}

        public virtual BatchGrouping BatchGroupBy
        {
            get
            {
                return BatchGrouping.Default;
            }
        }

        #endregion

		private void _configData_DataReset(object sender, EventArgs e)
		{
			this.OnConfigReset();
		}

		private void _configData_DataChanged(object sender, EventArgs e)
		{
			this.OnConfigChanged();
		}

		protected virtual void OnConfigReset()
		{
		}

		protected virtual void OnConfigChanged()
		{
		}

		protected virtual void OnReset()
		{
		}

		/// <summary>
		/// Nothing is traced when no handler is attached to TraceMessage.
		/// </summary>
		protected void Trace(int level, string message)
		{
			if (TraceMessage != null)
				TraceMessage(this, level, message);
		}
	}
}
