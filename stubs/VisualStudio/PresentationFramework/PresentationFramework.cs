// Stand-in for WPF's PresentationFramework (see README): there is no WPF application here.
namespace System.Windows
{
	public class Application : System.Windows.Threading.DispatcherObject
	{
		/// <summary>
		/// Always null. WPF also gives null, but only while no Application has been created.
		/// </summary>
		public static Application Current
		{
			get { return null; }
		}
	}

	public enum ResourceDictionaryLocation
	{
		None,
		SourceAssembly,
		ExternalAssembly
	}

	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class ThemeInfoAttribute : Attribute
	{
		private readonly ResourceDictionaryLocation m_ThemeDictionaryLocation, m_GenericDictionaryLocation;

		public ThemeInfoAttribute(ResourceDictionaryLocation themeDictionaryLocation, ResourceDictionaryLocation genericDictionaryLocation)
		{
			m_ThemeDictionaryLocation = themeDictionaryLocation;
			m_GenericDictionaryLocation = genericDictionaryLocation;
		}

		public ResourceDictionaryLocation ThemeDictionaryLocation { get { return m_ThemeDictionaryLocation; } }

		public ResourceDictionaryLocation GenericDictionaryLocation { get { return m_GenericDictionaryLocation; } }
	}
}
