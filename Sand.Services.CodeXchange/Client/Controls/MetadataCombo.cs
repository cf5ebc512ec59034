/*
 * Base combo box that holds service info and rebinds itself whenever that info is assigned, except
 * in the designer. Subclasses override DataBind to load Items and then call this version, which
 * selects the first entry.
 */
using System.Windows.Forms;

using Sand.Services.CodeXchange.Client.CodeXchangeService;

namespace Sand.Services.CodeXchange.Client.Controls
{
	public class MetadataCombo : System.Windows.Forms.ComboBox
	{
		private Sand.Services.CodeXchange.Client.CodeXchangeService.ServiceInfo		m_ServiceInfo = null;

		public MetadataCombo():base()
		{
		}

		
		public void SetServiceInfo(Sand.Services.CodeXchange.Client.CodeXchangeService.ServiceInfo sInfo)
		{
			ServiceInfo = sInfo;
		}

		protected virtual Sand.Services.CodeXchange.Client.CodeXchangeService.ServiceInfo ServiceInfo
		{
			get 
			{
				return m_ServiceInfo;
			}
			set
			{
				m_ServiceInfo = value;
				if (!this.DesignMode)
				{
					DataBind();
				}
			}
		}
		

		public virtual void DataBind()
		{
			this.SelectedIndex = 0;
		}
	}
}
