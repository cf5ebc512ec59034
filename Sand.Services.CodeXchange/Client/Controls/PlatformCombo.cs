using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Sand.Services.CodeXchange.Client.Controls
{
	/// <summary>
	/// Custom control for selecting a Platform.
	/// </summary>
	public class PlatformCombo : MetadataCombo
	{
		/// <summary>
		/// Wraps a platform so the combo shows its Name through ToString while the ID stays
		/// reachable.
		/// </summary>
		private class PlatformLookup
		{
			public Sand.Services.CodeXchange.Client.CodeXchangeService.Platform _platform;

			public PlatformLookup (Sand.Services.CodeXchange.Client.CodeXchangeService.Platform platform)
			{
				_platform = platform;
			}

			public override string ToString()
			{
				return _platform.Name.ToString();
			}
		}

		/// <summary>
		/// Initializes a new instance of the PlatformCombo class.
		/// </summary>
		public PlatformCombo() : base()
		{}

		public override void DataBind ()
		{
			Items.Clear ();
			foreach ( CodeXchangeService.Platform platform in ServiceInfo.Platforms )
				Items.Add ( new PlatformLookup ( platform ) );
			
			base.DataBind ();
		}

		#region Properties
		/// <summary>
		/// Sets or Gets the PlatformID that is selected
		/// </summary>
		[Browsable ( false )]
		public Guid PlatformID
		{
			get
			{
				// With no selection the ID is Guid.Empty.
				if ( SelectedItem == null )
					return Guid.Empty;
				else
					return ( ( PlatformLookup ) SelectedItem )._platform.ID;
			}

			set
			{
				// Every item must be a PlatformLookup. If IDs repeat, the last match wins. If none
				// matches, the selection stays unchanged.
				foreach ( object item in Items )
				{
					if ( ( ( PlatformLookup ) item )._platform.ID == value )
						SelectedIndex = Items.IndexOf ( item );
				}
			}
		}
		#endregion
	}
}
