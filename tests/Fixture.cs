using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UID02605A.Tests
{
	/// <summary>
	/// Each test starts on the tables of the shipped SQL files, made anew in the file that the
	/// tests' config names; the model is set up as UID02605AUI.Process sets it up, and the page is
	/// run as its handler runs it.
	/// </summary>
	public abstract class Fixture : IDisposable
	{
		StreamContext _Trans;

		protected Fixture()
		{
			string tables = string.Concat(Query("SELECT name FROM sqlite_master WHERE type = 'table'").Select(t => "DROP TABLE " + t + ";"));
			Sql(tables + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "framework.sql"))
				+ File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UID02605A.sql")));
		}

		public void Dispose()
		{
			_Trans?.Close();
		}

		/// <summary>
		/// Runs SQL on its own connection, once the model's transaction is closed.
		/// </summary>
		protected void Sql(string sql)
		{
			Dispose();
			using (SqliteConnection connection = Connect())
			using (SqliteCommand command = new SqliteCommand(sql, connection))
			{
				command.ExecuteNonQuery();
			}
		}

		protected static string[] Query(string sql)
		{
			using (SqliteConnection connection = Connect())
			using (SqliteCommand command = new SqliteCommand(sql, connection))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				List<string> values = new List<string>();
				while (reader.Read())
				{
					values.Add(Convert.ToString(reader.GetValue(0)));
				}
				return values.ToArray();
			}
		}

		/// <summary>
		/// Adds ZNCOMHDM rows "CODE:NAME1[:SECURITY_RIGHT]".
		/// </summary>
		protected void Rows(params string[] rows)
		{
			Sql(string.Concat(rows.Select(r => r.Split(':')).Select(r => "INSERT INTO ZNCOMHDM (COMBO_CODE, COMBO_NAME1, ZSECURITY_RIGHT) VALUES ('"
				+ r[0] + "', '" + r[1] + "', " + (r.Length > 2 ? r[2] : "0") + ");")));
		}

		protected UID02605AM Model(string cLOGON_ID = "DEMO")
		{
			Dispose();
			_Trans = new StreamContext(ZZGeneral.DbName()) { Writeable = true };
			UID02605AM model = new UID02605AM { Trans = _Trans, ZZLiveBlock = "DEMO", ZZLOGON_ID = cLOGON_ID };
			model.Initialize();
			return model;
		}

		/// <summary>
		/// The page for a request with these values (the demo session's key added).
		/// </summary>
		protected static string Page(string query)
		{
			StringWriter writer = new StringWriter();
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/UID02605A.aspx", "ZZLiveBlock=DEMO&" + query), new HttpResponse(writer));
			new UID02605AHandler().ProcessRequest(HttpContext.Current);
			return writer.ToString();
		}

		/// <summary>
		/// The value of the page's input of that name.
		/// </summary>
		protected static string Field(string html, string name)
		{
			return HttpUtility.HtmlDecode(Regex.Match(html, "name=\"" + Regex.Escape(name) + "\" value=\"([^\"]*)\"").Groups[1].Value);
		}

		/// <summary>
		/// The codes of the list's rows, in the page's order.
		/// </summary>
		protected static string[] Listed(string html)
		{
			return Regex.Matches(html, "PICKUP[^>]*><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
		}

		static SqliteConnection Connect()
		{
			SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ZZGeneral.DbName()) + ";Default Timeout=30");
			connection.Open();
			return connection;
		}
	}
}
