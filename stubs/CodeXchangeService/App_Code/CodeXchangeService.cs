// Stand-in for the CodeXchange web service, which can't be had: the same SOAP contract as the
// client's web reference, doing the work in memory. Accounts, languages and platforms are the
// data files in App_Data; the announced client version is a web.config setting.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

[WebService(Namespace = CodeXchangeService.Namespace)]
public class CodeXchangeService : WebService
{
	public const string Namespace = "http://www.snippet-portal.example/CodeXchange/";

	public SecurityHeader SecurityHeaderValue;

	private static readonly object s_Lock = new object();
	private static readonly List<StoredSnippet> s_Snippets = new List<StoredSnippet>();

	[WebMethod, SoapHeader("SecurityHeaderValue")]
	public ServiceInfo Login()
	{
		Authenticate();
		ServiceInfo info = new ServiceInfo();
		info.Stats = new ServiceStats();
		info.Stats.UsersCount = ReadData("accounts.txt").Count;
		lock (s_Lock) info.Stats.SnippetsCount = s_Snippets.Count;
		info.ClientVersion = ConfigurationManager.AppSettings["ClientVersion"];
		List<Language> languages = new List<Language>();
		foreach (string[] row in ReadData("languages.txt"))
			languages.Add(new Language { ID = new Guid(row[0]), Name = row[1] });
		info.Languages = languages.ToArray();
		List<Platform> platforms = new List<Platform>();
		foreach (string[] row in ReadData("platforms.txt"))
			platforms.Add(new Platform { ID = new Guid(row[0]), Name = row[1] });
		info.Platforms = platforms.ToArray();
		return info;
	}

	[WebMethod, SoapHeader("SecurityHeaderValue")]
	public Snippet GetSnippet(Guid snippetID)
	{
		string user = Authenticate()[0];
		lock (s_Lock)
		{
			StoredSnippet stored = Find(snippetID);
			return stored != null && stored.VisibleTo(user) ? stored.Snippet : null;
		}
	}

	[WebMethod, SoapHeader("SecurityHeaderValue")]
	public Snippet[] GetMySnippets()
	{
		string user = Authenticate()[0];
		lock (s_Lock)
			return s_Snippets.FindAll(s => s.Author == user).ConvertAll(s => s.Snippet).ToArray();
	}

	[WebMethod, SoapHeader("SecurityHeaderValue")]
	public Snippet[] SearchSnippets(string searchString)
	{
		string user = Authenticate()[0];
		string text = (searchString ?? string.Empty).ToLowerInvariant();
		lock (s_Lock)
			return s_Snippets.FindAll(s => s.VisibleTo(user) &&
				((s.Snippet.Summary ?? string.Empty).ToLowerInvariant().Contains(text) ||
				 (s.Snippet.Code ?? string.Empty).ToLowerInvariant().Contains(text)))
				.ConvertAll(s => s.Snippet).ToArray();
	}

	[WebMethod, SoapHeader("SecurityHeaderValue")]
	public void RateSnippet(Guid snippetID, int vote)
	{
		string user = Authenticate()[0];
		lock (s_Lock)
			Existing(snippetID).Votes[user] = vote;
	}

	[WebMethod, SoapHeader("SecurityHeaderValue")]
	public void AddSnippetComment(Guid snippetID, string subject, string text)
	{
		string[] account = Authenticate();
		lock (s_Lock)
			Existing(snippetID).Comments.Add(new Comment { Subject = subject, Text = text, Date = DateTime.Now, AuthorFriendlyName = account[2] });
	}

	[WebMethod, SoapHeader("SecurityHeaderValue")]
	public Comment[] GetSnippetComments(Guid snippetID)
	{
		Authenticate();
		lock (s_Lock)
		{
			StoredSnippet stored = Find(snippetID);
			return stored == null ? new Comment[0] : stored.Comments.ToArray();
		}
	}

	[WebMethod, SoapHeader("SecurityHeaderValue")]
	public bool RemoveSnippet(Guid snippetID)
	{
		string user = Authenticate()[0];
		lock (s_Lock)
		{
			StoredSnippet stored = Find(snippetID);
			return stored != null && stored.Author == user && s_Snippets.Remove(stored);
		}
	}

	[WebMethod, SoapHeader("SecurityHeaderValue")]
	public void AddSnippet(Guid languageID, Guid categoryID, string summary, string code, string culture, bool isPrivate, bool hasCodeComments)
	{
		StoredSnippet stored = new StoredSnippet();
		stored.Author = Authenticate()[0];
		stored.Snippet = new Snippet { ID = Guid.NewGuid() };
		Fill(stored.Snippet, languageID, categoryID, summary, code, culture, isPrivate, hasCodeComments);
		lock (s_Lock) s_Snippets.Add(stored);
	}

	[WebMethod, SoapHeader("SecurityHeaderValue")]
	public bool UpdateSnippet(Guid snippetID, Guid languageID, Guid categoryID, string summary, string code, string culture, bool isPrivate, bool hasCodeComments)
	{
		string user = Authenticate()[0];
		lock (s_Lock)
		{
			StoredSnippet stored = Find(snippetID);
			if (stored == null || stored.Author != user)
				return false;
			Fill(stored.Snippet, languageID, categoryID, summary, code, culture, isPrivate, hasCodeComments);
			return true;
		}
	}

	private static void Fill(Snippet snippet, Guid languageID, Guid categoryID, string summary, string code, string culture, bool isPrivate, bool hasCodeComments)
	{
		snippet.LanguageID = languageID;
		snippet.CategoryID = categoryID;
		snippet.Summary = summary;
		snippet.Code = code;
		snippet.Culture = culture;
		snippet.IsPrivate = isPrivate;
		snippet.HasCodeComments = hasCodeComments;
	}

	/// <summary>
	/// The caller's account (user name, password, friendly name), or a client fault.
	/// </summary>
	private string[] Authenticate()
	{
		if (SecurityHeaderValue != null)
		{
			foreach (string[] account in ReadData("accounts.txt"))
				if (account[0] == SecurityHeaderValue.Username && account[1] == SecurityHeaderValue.Password)
					return account;
		}
		throw new SoapException("Unknown user name or password.", SoapException.ClientFaultCode);
	}

	private static StoredSnippet Find(Guid snippetID)
	{
		return s_Snippets.Find(s => s.Snippet.ID == snippetID);
	}

	private static StoredSnippet Existing(Guid snippetID)
	{
		StoredSnippet stored = Find(snippetID);
		if (stored == null)
			throw new SoapException("Unknown snippet.", SoapException.ClientFaultCode);
		return stored;
	}

	/// <summary>
	/// The rows of a data file in App_Data: ';'-separated fields, '#' starts a comment line.
	/// </summary>
	private static List<string[]> ReadData(string file)
	{
		List<string[]> rows = new List<string[]>();
		foreach (string line in File.ReadAllLines(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", file)))
			if (line.Trim().Length > 0 && !line.StartsWith("#"))
				rows.Add(line.Split(';'));
		return rows;
	}

	private class StoredSnippet
	{
		public Snippet Snippet;
		public string Author;
		public Dictionary<string, int> Votes = new Dictionary<string, int>();
		public List<Comment> Comments = new List<Comment>();

		public bool VisibleTo(string user)
		{
			return !Snippet.IsPrivate || Author == user;
		}
	}
}

public class SecurityHeader : SoapHeader
{
	public string Username;
	public string Password;
}

public class ServiceInfo
{
	public ServiceStats Stats;
	public string ClientVersion;
	public Language[] Languages;
	public Platform[] Platforms;
}

public class ServiceStats
{
	public int SnippetsCount;
	public int UsersCount;
}

public class Language
{
	public Guid ID;
	public string Name;
}

public class Platform
{
	public Guid ID;
	public string Name;
}

public class Snippet
{
	public Guid ID;
	public Guid LanguageID;
	public Guid CategoryID;
	public string Summary;
	public string Code;
	public string Culture;
	public bool IsPrivate;
	public bool HasCodeComments;
}

public class Comment
{
	public string Subject;
	public string Text;
	public DateTime Date;
	public string AuthorFriendlyName;
}
