using Sand.Services.CodeXchange.Client;
using Sand.Services.CodeXchange.Client.CodeXchangeService;
using System;
using System.ComponentModel;
using Sand.Services.CodeXchange.API.Interfaces;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Net;


namespace Sand.Services.CodeXchange.API
{
	/// <summary>
	/// CodeXchangeServiceLayer encapsualtes interaction with 
	/// the CodeXchang Web Service
	/// 
	/// </summary>

	public class CodeXchangeServiceLayer : System.ComponentModel.Component
	{
		/// <summary>
		/// Raised on the thread that called Login once the background sign-in finishes, whether or
		/// not it succeeded; handlers should check IsConnected.
		/// </summary>
		public event EventHandler OnConnect;
		/// <summary>
		/// Raised synchronously at the start of Login so handlers can set ConnectionProvider and
		/// SecurityProvider before the worker reads them.
		/// </summary>
		public event EventHandler OnRequestProviders;
		/// <summary>
		/// Raised only after a successful remove or update when the user answers Yes to the refresh
		/// prompt.
		/// </summary>
		public event EventHandler OnRefreshMySnippetsRequest;
		#region Private Members
		
		private IConnectionProvider m_ConnectionProvider = null;
		private ISecurityProvider m_SecurityProvider =null;
		private ServiceInfo serviceInfo = null;
		private System.ComponentModel.Container components = null;
		#endregion
		#region Construction
		/// <summary>
		/// Constructor that takes a container so 
		/// that the ServiceLayer is registered with Dispose
		/// Management.
		/// </summary>
		/// <param name="container"></param>
		public CodeXchangeServiceLayer(System.ComponentModel.IContainer container)
		{

			// Registering with the container means disposing the container also disposes this
			// component.
			container.Add(this);

			InitializeComponent();
	
		}
		public CodeXchangeServiceLayer()
		{
			InitializeComponent();
		}
		#endregion 
		#region Properties
		public bool IsConnected
		{
			// Connected means a successful Login returned a ServiceInfo; Logout and failed logins
			// leave it null, and every service call throws NotConnectedException until then.
			get{ return serviceInfo!=null;}
		}
		public ServiceInfo ServiceInfo
		{
			get{return  serviceInfo;}
	}
		#endregion


		#region Disposal and Clean up.
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

		}
		#endregion 
		#region Public Methods
		#region Login
		/// <summary>
		/// Connects to the CodeXchange Web service. This will
		/// initiate the process of logging on if needed
		/// or will attach to the (static) CodeXchangeService 
		/// </summary>
		public void Login()
		{
			
		
			//Pass the security provider
			//for the connection for authenitcation. Note with 
			//this version of the code extenal code must
			//handle providing the authentication information
			//through the provider. The Client layer has no way
			//of requesting it yet.
			FireOnRequestProviders();
			// Sign-in runs off the UI thread so the form stays responsive while the SOAP call
			// waits on the network.
			BackgroundWorker bgThread=new BackgroundWorker();
			bgThread.DoWork +=new DoWorkEventHandler(bgThread_DoWork);
			bgThread.RunWorkerCompleted +=new RunWorkerCompletedEventHandler
				(bgThread_RunWorkerCompleted);
			// Returns at once; the caller learns of the result only through OnConnect.
			bgThread.RunWorkerAsync();
			
		}

		private void bgThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// RunWorkerCompleted runs on the thread that started the worker when it has a
			// synchronization context, such as a Windows Forms UI thread, so OnConnect handlers
			// can touch controls there. A failure outside BeginProcessing's own catches, such as a
			// missing provider, is reported here.
			if(e.Error != null)
				MessageBox.Show(e.Error.Message, WebServiceExceptions.IV_EXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			FireOnServiceConnect();
		}
		#region BackgroundWorker event handlers
		private void bgThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			BeginProcessing();

		}
		#endregion

		public void Logout()
		{
			// Clearing serviceInfo first makes every later service call throw
			// NotConnectedException.
			serviceInfo=null;
			//to loging with the transparent username and pw of the 
			//user teh method must be tricked. Reset the 
			//connection logins...
			SecurityProvider.ClearLoginCache();
		}
		#endregion
		#region SanItizer API
		public Snippet GetSnippet(Guid snippetID)
		{
			if(!IsConnected)
			{
					throw new NotConnectedException();

			}
			try
			{
				// Failures are shown to the user and swallowed, so callers get null and must not
				// assume a snippet came back.
				return CodeXchangeService.GetSnippet(snippetID);
			}
			catch(System.Net.WebException)
			{
				
				MessageBox.Show(WebServiceExceptions.IV_WEBEXCEPTION_TEXT, WebServiceExceptions.IV_WEBEXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(System.Exception e)
			{
				MessageBox.Show("Can't get snippet. The message was :" + e.Message, 
					"CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
			return null;
		}

		public Snippet[] GetMySnippets()
		{
			if(!IsConnected)
			{
				throw new NotConnectedException();

			}
			try
			{
				return CodeXchangeService.GetMySnippets();
			}
			catch(System.Net.WebException)
			{
				
				MessageBox.Show(WebServiceExceptions.IV_WEBEXCEPTION_TEXT, WebServiceExceptions.IV_WEBEXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(System.Exception e)
			{
				MessageBox.Show("Your shared snippets list could not be retrieved. The message was :" + e.Message, 
					"CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
			// An empty array, not null, lets callers bind or loop without a null check after a
			// failure.
			return new Snippet[0];
		}

		public Snippet[] Search(string searchString)
		{
			if(!IsConnected)
			{
				throw new NotConnectedException();

			}
			try
			{
				return CodeXchangeService.SearchSnippets(searchString);
			}
			catch(System.Net.WebException)
			{
				
				MessageBox.Show(WebServiceExceptions.IV_WEBEXCEPTION_TEXT, WebServiceExceptions.IV_WEBEXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(System.Exception e)
			{
				MessageBox.Show("Search Error." + "The message was :" + e.Message, 
					"CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
			return new Snippet[0];
		}
		public void RateSnippet(Guid snippetID,int vote)
		{
			if(!IsConnected)
			{
				throw new NotConnectedException();

			}
			try
			{
				CodeXchangeService.RateSnippet(snippetID,vote);
			}
			catch(System.Net.WebException)
			{
				
				MessageBox.Show(WebServiceExceptions.IV_WEBEXCEPTION_TEXT, WebServiceExceptions.IV_WEBEXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(System.Exception e)
			{
				MessageBox.Show("The snippet vote has not been cast ." + "The message was :" + e.Message, 
					"CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
		}


		public void AddSnippetComment(Guid snippetID, string subject, string text)
		{
			if(!IsConnected)
			{
				throw new NotConnectedException();

			}
			try
			{
				CodeXchangeService.AddSnippetComment(snippetID,subject,text);
			}
			catch(System.Net.WebException)
			{
				
				MessageBox.Show(WebServiceExceptions.IV_WEBEXCEPTION_TEXT, WebServiceExceptions.IV_WEBEXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(System.Exception e)
			{
				MessageBox.Show("Your comment could not be posted ." + "The message was :" + e.Message, 
					"CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
		}

		public Comment[] GetSnippetComments(Guid snippetID)
		{
			if(!IsConnected)
			{
				throw new NotConnectedException();

			}
			try
			{
				return CodeXchangeService.GetSnippetComments(snippetID);
			}
			catch(System.Net.WebException)
			{
				
				MessageBox.Show(WebServiceExceptions.IV_WEBEXCEPTION_TEXT, WebServiceExceptions.IV_WEBEXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(System.Exception e)
			{
				MessageBox.Show("Could not get Snippet commands. The message was :" + e.Message, 
					"CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
			return new Comment[0];
		}
		/// <summary>
		/// Returns true when the server confirms the removal, false on every other path.
		/// </summary>
		public bool RemoveSnippet(Guid snippetID)
		{
			if(!IsConnected)
			{
				throw new NotConnectedException();

			}
			try
			{
				// A false reply from the server shows no message and falls through to return
				// false.
				if(CodeXchangeService.RemoveSnippet(snippetID))
				{
					if(MessageBox.Show("Your snippet has been removed from CodeXchange\n\n Do you want to refresh your list of contributed snippets?", 
						"CodeXchange Addin", MessageBoxButtons.YesNo, MessageBoxIcon.Information ) == DialogResult.Yes)
					{
						//fire the event to request a refresh of my snippets
						//if the front end has wired the EventHandler
						FireOnRefreshMySnippetsRequest();
					}
					return true;
				}
			}
			catch(System.Net.WebException)
			{
				
				MessageBox.Show(WebServiceExceptions.IV_WEBEXCEPTION_TEXT, WebServiceExceptions.IV_WEBEXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(System.Exception e)
			{
				MessageBox.Show("The snippet could not be removed." + "The message was :" + e.Message, 
					"CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
			return false;

		}
		public void PublishSnippet(Guid languageID, Guid categoryID, 
			string summary, string code, string culture, bool isPrivate, bool hasCodeComments)
		{
			if(!IsConnected)
			{
				throw new NotConnectedException();

			}
			try
			{
				// Errors are reported only by message box; the caller gets no indication whether
				// the upload succeeded.
				CodeXchangeService.AddSnippet(languageID,categoryID,summary,code,culture,isPrivate,hasCodeComments);
			}
			catch(System.Net.WebException)
			{
				
				MessageBox.Show(WebServiceExceptions.IV_WEBEXCEPTION_TEXT, WebServiceExceptions.IV_WEBEXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(System.Exception e)
			{
				MessageBox.Show("The snippet could not be uploaded ." + "The message was :" + e.Message, 
					"CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information );
			}

		}

        public bool UpdateSnippet(
			Guid snippetID, Guid languageID, Guid categoryID, 
			string summary, string code, string culture, bool isPrivate, bool hasCodeComments)
        {
			if(!IsConnected)
			{
				throw new NotConnectedException();

			}
            try
            {
                bool updated = CodeXchangeService.UpdateSnippet(
					snippetID, languageID, categoryID, 
					summary, code, culture, isPrivate, hasCodeComments);
                if (updated)
                {
                    if (MessageBox.Show("Your snippet has been updated\n\nDo you want to refresh your list of contributed snippets?",
                                "CodeXchange Addin", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        //fire the event to request a refresh of my snippets
                        //if the front end has wired the EventHandler
                        FireOnRefreshMySnippetsRequest();
                    }
                }
                else
                {
                    MessageBox.Show("The snippet could not be updated. Are you the snippet author?",
                                "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // False here means the server refused the update, already reported to the user;
                // exceptions also end in false below.
                return updated;
            }
            catch (System.Net.WebException)
            {

                MessageBox.Show(WebServiceExceptions.IV_WEBEXCEPTION_TEXT, WebServiceExceptions.IV_WEBEXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception e)
            {
                MessageBox.Show("The snippet could not be updated. The message was :" + e.Message,
                    "CodeXchange Addin", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return false;
        }
        #endregion








		#endregion 


		#region Login Sequence.
		/// <summary>
		/// Login to teh codeXchange Web service.
		/// </summary>
		private void BeginProcessing()
		{
			CheckProviders();
			// With no internet connection nothing is attempted and serviceInfo stays null, yet
			// OnConnect still fires.
			if(ConnectionProvider.HasInternetConnection)
			{
				try
				{
					// Runs on the worker thread; the message boxes below are therefore shown from
					// that thread too.
					serviceInfo = CodeXchangeService.Login();
				}
				catch(System.Net.WebException)
				{
					System.Windows.Forms.MessageBox.Show(WebServiceExceptions.IV_WEBEXCEPTION_TEXT, WebServiceExceptions.IV_WEBEXCEPTION_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

				}
				catch(System.Web.Services.Protocols.SoapException)
				{
					System.Windows.Forms.MessageBox.Show(WebServiceExceptions.IV_SOAPEXCEPTION_TEXT, WebServiceExceptions.IV_SOAPEXCEPTION_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					// A SOAP fault here is read as bad credentials, so the cached login is cleared
					// so that the next attempt asks for them again.
					SecurityProvider.ClearLoginCache();
				}
				catch(System.Exception e)
				{
					MessageBox.Show(e.Message + " " + e.StackTrace, WebServiceExceptions.IV_EXCEPTION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);

				}
			}



		}
		/// <summary>
		/// Builds a new proxy on every access, so each call rereads the credentials and proxy
		/// settings from the providers; both providers must be set or this throws
		/// NullReferenceException.
		/// </summary>
		protected virtual Sand.Services.CodeXchange.Client.CodeXchangeService.CodeXchangeService CodeXchangeService
		{
			get
			{
				Sand.Services.CodeXchange.Client.CodeXchangeService.CodeXchangeService service= 
					new Sand.Services.CodeXchange.Client.CodeXchangeService.CodeXchangeService();
				//Put the header values on the instance of the service
				Sand.Services.CodeXchange.Client.CodeXchangeService.SecurityHeader header = new 
					Sand.Services.CodeXchange.Client.CodeXchangeService.SecurityHeader();
				// Must run before Password and UserName are read so the provider can fill them in.
				SecurityProvider.ConfigureLoginCredentials ();
				header.Password  = SecurityProvider.Password ;
				header.Username = SecurityProvider.UserName;
				//put the security provider credentials in the header for
				//authenitcation.
				service.SecurityHeaderValue = header;
				//Proxy rules from the provider.
				service.Proxy = ConnectionProvider.CreateProxy();
				return service;
			}

		}
		/// <summary>
		/// Checks the state of the connection and security providers.
		/// Will throw an exception if they are not set.
		/// </summary>
		protected virtual void CheckProviders()
		{
			if (ConnectionProvider == null)
			{
				throw new MissingProviderException("Connection provider not set");
			}
			if (SecurityProvider == null)
			{
				throw new MissingProviderException("Security provider not set");
			}
		}
		#endregion 
		#region Provider Properties
		/// <summary>
		/// Setting the connection provider informs the service layer of rules
		/// for connecting to the web server
		/// </summary>
		public virtual IConnectionProvider ConnectionProvider
		{
			get{return m_ConnectionProvider;}
			set{m_ConnectionProvider = value;}
		}

		/// <summary>
		/// The security provider passes security information such
		/// as the user's username and password.
		/// </summary>
		public virtual ISecurityProvider SecurityProvider
		{
			get{return m_SecurityProvider;}
			set{m_SecurityProvider= value;}
		}



		#endregion
		#region Event Firing


		/// <summary>
		/// Null check guards against raising an event with no subscribers.
		/// </summary>
		protected virtual void FireOnServiceConnect()
		{
			//Fire the OnServiceConnect event.
			if (OnConnect != null)
			{
				OnConnect(this, EventArgs.Empty);
			}
		}
		protected virtual void FireOnRequestProviders()
		{
			if(OnRequestProviders!=null)
			{
				OnRequestProviders(this, EventArgs.Empty);
			}
		}
		protected virtual void FireOnRefreshMySnippetsRequest()
		{
			if(OnRefreshMySnippetsRequest!=null)
			{
				OnRefreshMySnippetsRequest(this,EventArgs.Empty);
			}
		}
		#endregion 
	}
}
