/*
 * Lists the languages carried by the assigned service info and exposes the selected one by its ID.
 * DataBind runs after SetServiceInfo stores that info. It rebuilds Items from
 * ServiceInfo.Languages before the base selects the first entry, and LanguageLookup wraps each
 * language so the box shows its name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Sand.Services.CodeXchange.Client.CodeXchangeService;

namespace Sand.Services.CodeXchange.Client.Controls
{
	public class LanguageCombo : MetadataCombo
	{

		public 	LanguageCombo()
		{
		}

		public override void DataBind()
		{
			Language[]  Languages = this.ServiceInfo.Languages;

			this.Items.Clear();
			foreach (Language lang in Languages)
			{
                this.Items.Add(new LanguageLookup(lang));
			}

			base.DataBind();
		}

		[Browsable(false)]
		public Guid LanguageID
		{
			get 
			{
				// No selection yields Guid.Empty, and an ID that matches no item leaves the
				// selection as it is.
				if (this.SelectedItem == null)
					return Guid.Empty;
				else
                    return ((LanguageLookup)this.SelectedItem)._language.ID;
			}
			set
			{
                foreach (LanguageLookup lang in this.Items)
				{
                    if (lang._language.ID == value)
                        this.SelectedIndex = this.Items.IndexOf(lang);
				}
			}
		}

        private class LanguageLookup
		{
            public Language _language;

            public LanguageLookup(Language language)
			{
				_language = language;
			}

			public override string ToString()
			{
                return _language.Name.ToString();
			}
		}
	}
}
