// Stand-in host for the CodeXchange web service (see README): HttpListener on a loopback
// address hands each request to Mono's System.Web, which runs the .asmx of this folder.
// Usage: CodeXchangeServiceHost.exe [prefix], e.g. http://127.0.0.1:8089/
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

public static class Program
{
	public static void Main(string[] args)
	{
		string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8089/";
		string site = Path.GetDirectoryName(Path.GetDirectoryName(typeof(Program).Assembly.Location));
		AspNetHost host = (AspNetHost)ApplicationHost.CreateApplicationHost(typeof(AspNetHost), "/", site);
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		Console.WriteLine("CodeXchange web service stand-in on " + prefix + "CodeXchangeService.asmx");
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			HttpListenerRequest request = context.Request;
			MemoryStream body = new MemoryStream();
			request.InputStream.CopyTo(body);
			int status;
			string contentType;
			byte[] response = host.Process(request.HttpMethod, request.Url.AbsolutePath.TrimStart('/'), request.Url.Query.TrimStart('?'),
				request.ContentType, request.Headers["SOAPAction"], body.ToArray(), out status, out contentType);
			context.Response.StatusCode = status;
			context.Response.ContentType = contentType;
			context.Response.OutputStream.Write(response, 0, response.Length);
			context.Response.Close();
		}
	}
}

/// <summary>
/// Lives in the ASP.NET application domain and runs one request there.
/// </summary>
public class AspNetHost : MarshalByRefObject
{
	public byte[] Process(string verb, string page, string query, string contentType, string soapAction, byte[] body,
		out int status, out string responseContentType)
	{
		WorkerRequest request = new WorkerRequest(page, query, verb, contentType, soapAction, body);
		HttpRuntime.ProcessRequest(request);
		request.Done.WaitOne();
		status = request.Status;
		responseContentType = request.ResponseContentType;
		return request.Output.ToArray();
	}

	/// <summary>
	/// A null lease never expires. A MarshalByRefObject's default lease ends after minutes without
	/// calls, which would break the proxy that Main keeps across requests.
	/// </summary>
	public override object InitializeLifetimeService()
	{
		return null;
	}
}

/// <summary>
/// Passes the verb, Content-Type, SOAPAction and body in, and the status, Content-Type and body out.
/// </summary>
public class WorkerRequest : SimpleWorkerRequest
{
	private readonly string m_Verb, m_ContentType, m_SoapAction;
	private readonly byte[] m_Body;
	public readonly MemoryStream Output = new MemoryStream();
	public readonly ManualResetEvent Done = new ManualResetEvent(false);
	public int Status = 200;
	public string ResponseContentType = "text/html";

	public WorkerRequest(string page, string query, string verb, string contentType, string soapAction, byte[] body)
		: base(page, query, TextWriter.Null)
	{
		m_Verb = verb;
		m_ContentType = contentType;
		m_SoapAction = soapAction;
		m_Body = body;
	}

	public override string GetHttpVerbName() { return m_Verb; }

	public override string GetKnownRequestHeader(int index)
	{
		if (index == HeaderContentType) return m_ContentType;
		if (index == HeaderContentLength) return m_Body.Length.ToString();
		return base.GetKnownRequestHeader(index);
	}

	public override string GetUnknownRequestHeader(string name)
	{
		return string.Equals(name, "SOAPAction", StringComparison.OrdinalIgnoreCase) ? m_SoapAction : null;
	}

	public override string[][] GetUnknownRequestHeaders()
	{
		return m_SoapAction == null ? null : new string[][] { new string[] { "SOAPAction", m_SoapAction } };
	}

	public override byte[] GetPreloadedEntityBody() { return m_Body; }

	public override bool IsEntireEntityBodyIsPreloaded() { return true; }

	public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }

	public override void SendKnownResponseHeader(int index, string value)
	{
		if (index == HeaderContentType) ResponseContentType = value;
	}

	/// <summary>
	/// The body goes to Output instead of to the TextWriter given to SimpleWorkerRequest, which is
	/// TextWriter.Null here.
	/// </summary>
	public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }

	public override void EndOfRequest() { Done.Set(); }
}
