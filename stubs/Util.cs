// Stand-in for the framework's namespace Ixlelin.Framework.Util: settings, request values,
// conversions, tracing and the key format of PK_DATA.
using System;
using System.Linq;
using System.Globalization;
using System.Text;
using System.Web;
using System.Xml.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	public static class ZZGeneral
	{
		/// <summary>
		/// The setting DbName of the application's config file: web.config, or the tests' own config.
		/// Read as XML, since Mono's ConfigurationManager fails outside a hosted application once
		/// System.Web is loaded.
		/// </summary>
		public static string DbName()
		{
			return XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Descendants("add")
				.Where(a => (string) a.Attribute("key") == "DbName").Select(a => (string) a.Attribute("value")).FirstOrDefault() ?? "";
		}

		/// <summary>
		/// One value of the current request, posted or in the query string; "" when absent.
		/// </summary>
		public static string XRequest(string name)
		{
			return HttpContext.Current == null ? "" : XRequest(HttpContext.Current.Request, name);
		}

		internal static string XRequest(HttpRequest objRequest, string name)
		{
			return objRequest.Form[name] ?? objRequest.QueryString[name] ?? "";
		}

		public static string Base64Encoder(string text)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
		}
	}

	public class XConvert
	{
		public string ZZLiveBlock { get; set; } = "";

		public StreamContext Trans { get; set; }

		public string ToString(object value)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
		}

		/// <summary>
		/// "yyyy/MM/dd HH:mm:ss", or "" for a date never set.
		/// </summary>
		public string ToDateTimeString(DateTime value)
		{
			return value == DateTime.MinValue ? "" : value.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}

	public static class Util
	{
		public static bool IsNullOrEmpty(string value)
		{
			return string.IsNullOrEmpty(value);
		}
	}

	/// <summary>
	/// Writes to standard error: Debug only while IXLELIN_DEBUG_LOG is on, Error always.
	/// </summary>
	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG;

		public static void Debug(string cFile, string cMessage, params object[] args)
		{
			if (IXLELIN_DEBUG_LOG)
			{
				Console.Error.WriteLine(cFile + " " + (args.Length > 0 ? string.Format(cMessage, args) : cMessage));
			}
		}

		public static void Error(string cFile, object objError)
		{
			Console.Error.WriteLine(cFile + " ERROR " + objError);
		}
	}

	/// <summary>
	/// Reads "A|B|..." pairs, each Base64-decoded when DecodeBase64, then split on the first
	/// Separatorb: the format that PK_DATA and Search write.
	/// </summary>
	public class Spliter
	{
		string _Text;

		VContexts _Pairs = new VContexts();

		public Spliter(string text)
		{
			_Text = text ?? "";
		}

		public char Separator { get; set; } = '|';

		public char Separatorb { get; set; } = '=';

		public bool DecodeBase64 { get; set; }

		public void Split()
		{
			foreach (string part in _Text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
			{
				string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(part)) : part;
				int at = pair.IndexOf(Separatorb);
				if (at >= 0)
				{
					_Pairs[pair.Substring(0, at)] = pair.Substring(at + 1);
				}
			}
		}

		public string this[string name]
		{
			get { return _Pairs.getValue(name); }
		}
	}
}
