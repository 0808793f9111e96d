/*
 * Edits the provider's database connection and cycle-date settings. Fields are filled from the
 * provider when the panel is built and again whenever its config raises DataReset. User edits mark
 * the config as having pending changes, and leaving any text box copies every field back to the
 * provider.
 */
using System;
using System.Windows.Forms;


namespace GalsaNex.Pharmacy.DataProvider.AlnoRel
{
	public partial class ConfigurationPanel : UserControl
	{
		private AlnoRelDataProvider _provider;
		private bool _isLoading = false;

		public ConfigurationPanel( AlnoRelDataProvider provider )
		{
			InitializeComponent();

			// save for later
			_provider = provider;
			// wire up events
			_provider.Config.DataReset += new EventHandler( Config_DataReset );
			// Unsubscribing here stops the config from calling LoadConfigData on a disposed panel.
			// A new delegate for the same method and target removes the original one.
			this.Disposed += delegate { _provider.Config.DataReset -= new EventHandler( Config_DataReset ); };

			// initial load
			LoadConfigData();
		}

		void Config_DataReset( object sender, EventArgs e )
		{
			LoadConfigData();
		}

		private void LoadConfigData()
		{
			// Filling the fields raises TextChanged and CheckedChanged, so this flag makes
			// OptionHasChanged ignore a reload. The finally block clears it even if a read throws.
			_isLoading = true;
			try
			{
				txtDBPassword.Text = _provider.DatabasePassword;
				txtDBServer.Text = _provider.DatabaseServer;
				txtDBUsername.Text = _provider.DatabaseUser;
				txtDatabaseName.Text = _provider.DatabaseName;
				chkInvertPatientActive.Checked = _provider.InvertPatientActive;
				txtDaysPast.Text = _provider.CycleQueryDaysPast.ToString();
				txtDaysFuture.Text = _provider.CycleQueryDaysFuture.ToString();
				lblActualCycleDates.Text = _provider.CycleQueryDaysPastDate.ToShortDateString() + " to " + _provider.CycleQueryDaysFutureDate.ToShortDateString();
			}
			finally
			{
				_isLoading = false;
			}
		}

		/// <summary>
		/// Runs when any of the six text boxes is validated, and writes back every field, not only
		/// the sender. Cancel is never set, so focus always moves on.
		/// </summary>
		private void txtData_Validating( object sender, System.ComponentModel.CancelEventArgs e )
		{
			_provider.DatabasePassword = txtDBPassword.Text;
			_provider.DatabaseServer = txtDBServer.Text;
			_provider.DatabaseUser = txtDBUsername.Text;
			_provider.DatabaseName = txtDatabaseName.Text;
			_provider.InvertPatientActive = chkInvertPatientActive.Checked;

			// Text that isn't a number is skipped and the provider keeps its old count. For
			// example, "7x" leaves the old value, but the date label is still refreshed.
			int days = 0;
			if ( int.TryParse( txtDaysPast.Text, out days ) )
			{
				_provider.CycleQueryDaysPast = days;
			}
			if ( int.TryParse( txtDaysFuture.Text, out days ) )
			{
				_provider.CycleQueryDaysFuture = days;
			}
			lblActualCycleDates.Text = _provider.CycleQueryDaysPastDate.ToShortDateString() + " to " + _provider.CycleQueryDaysFutureDate.ToShortDateString();
		}


		private void OptionHasChanged( object sender, EventArgs e )
		{
			if ( !_isLoading )
			{
				_provider.Config.IsPendingChanges = true;
				_provider.Config.FireDataChangedEvent();
			}
		}
	}
}
