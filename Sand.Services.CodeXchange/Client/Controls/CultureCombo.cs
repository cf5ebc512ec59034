/*
 * Fills a combo box with every culture the runtime reports and lets callers read or set the
 * selection by culture name. Loading happens in DataBind, which MetadataCombo runs when service
 * info is assigned outside design mode. DataBind lists the cultures, lets the base select the
 * first item, then moves the selection to the current thread's UI culture if an item matches.
 */
using System;
using System.Globalization;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

using Sand.Services.CodeXchange.Client.CodeXchangeService;

namespace Sand.Services.CodeXchange.Client.Controls
{
	public class CultureCombo : MetadataCombo
	{
		public CultureCombo()
		{
		}

		public override void DataBind()
		{
			CultureInfo[] cultures = System.Globalization.CultureInfo.GetCultures(CultureTypes.AllCultures);

			this.Items.Clear();
			foreach (CultureInfo culture in cultures)
			{
				this.Items.Add(new CultureLookup(culture));
			}

			base.DataBind();

			Culture = Thread.CurrentThread.CurrentUICulture.Name;
		}

		[Browsable(false)]
		public string Culture
		{
			get 
			{
				// With no selection the getter falls back to "en-us" rather than returning null.
				if (this.SelectedItem == null)
					return "en-us";
				else
                    return ((CultureLookup)this.SelectedItem)._culture.Name;
			}
			set
			{
				// A name that matches no item leaves the current selection unchanged.
				foreach (CultureLookup culture in this.Items)
				{
                    if (culture._culture.Name == value)
						this.SelectedIndex = this.Items.IndexOf(culture);
				}
			}
		}

		private class CultureLookup
		{
            public CultureInfo _culture;

			public CultureLookup(System.Globalization.CultureInfo Culture)
			{
				_culture = Culture;
			}

			public override string ToString()
			{
                return _culture.DisplayName;
			}
		}
	}
}
