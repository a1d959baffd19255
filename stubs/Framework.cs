// Stand-in for the framework's namespace Ixlelin.Framework, over its tables in framework.sql:
// rights, data rights, settings, defaults, captions, sessions (the sign-in stand-in), query texts
// and custom fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
	public class ZZDocsPermission
	{
		public string ZZLiveBlock { get; set; } = "";

		public StreamContext Trans { get; set; }

		/// <summary>
		/// True when the user holds that right (ACCESS, ADDNEW, ...) on the screen.
		/// </summary>
		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
		{
			return Trans.Rows("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
				cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
		}
	}

	/// <summary>
	/// The user's data right on a table: its security codes and level (ACCESS_AUTH). A row whose
	/// ZSECURITY_RIGHT is above the user's SECURITY_RIGHT is out of the user's reach.
	/// </summary>
	public class ZZDataPermission
	{
		public string ZZLiveBlock { get; set; } = "";

		public StreamContext Trans { get; set; }

		public string TABLE_NAME { get; set; } = "";

		public string ZZLOGON_ID { get; set; } = "";

		public VContexts ACCESS_AUTH { get; private set; } = new VContexts();

		public void DataAccessRight()
		{
			ACCESS_AUTH = Trans.Rows("SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT"
				+ " FROM ZZDATARIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME).FirstOrDefault() ?? new VContexts();
		}

		public void AccessCondition(Condition objCondition)
		{
			Reach(objCondition);
		}

		public void UpdateCondition(Condition objCondition)
		{
			Reach(objCondition);
		}

		public void DeleteCondition(Condition objCondition)
		{
			Reach(objCondition);
		}

		void Reach(Condition objCondition)
		{
			objCondition.LessThan("ZSECURITY_RIGHT", ACCESS_AUTH.getInteger("SECURITY_RIGHT") + 1);
		}
	}

	public class ZZSetting
	{
		public string ZZLOGON_ID { get; set; } = "";

		public StreamContext Trans { get; set; }

		/// <summary>
		/// The stored setting, else the default given; "YES" is true.
		/// </summary>
		public bool getBoolean(string cSETTING_CODE, string cDefault)
		{
			VContexts row = Trans.Rows("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", cSETTING_CODE).FirstOrDefault();
			return (row == null ? cDefault : row.getValue("SETTING_VALUE")).ToUpperInvariant() == "YES";
		}
	}

	public class ZZDefault
	{
		public string UID_CODE { get; set; } = "";

		public string ZZLiveBlock { get; set; } = "";

		public StreamContext Trans { get; set; }

		public string ZZLOGON_ID { get; set; } = "";

		/// <summary>
		/// The screen's configured default for the column, else the value given.
		/// </summary>
		public string getDefault(string cCOLUMN_NAME, string cValue)
		{
			VContexts row = Trans.Rows("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cCOLUMN_NAME).FirstOrDefault();
			return row == null ? cValue : row.getValue("DEFAULT_VALUE");
		}
	}

	public class ZZCaptions
	{
		VContexts _Captions = new VContexts();

		public string DbName { get; set; } = "";

		public void LoadCaption()
		{
			foreach (VContexts row in new StreamContext(DbName).Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
			{
				_Captions[row.getValue("UID_CODE") + "." + row.getValue("LABEL_ID")] = row.getValue("CAPTION");
			}
		}

		/// <summary>
		/// The screen's caption for the label, else the label itself.
		/// </summary>
		public string Caption(string cUID_CODE, string cLABEL_ID)
		{
			string caption = _Captions.getValue(cUID_CODE + "." + cLABEL_ID);
			return caption != "" ? caption : cLABEL_ID;
		}
	}

	/// <summary>
	/// The sign-in stand-in: the live sessions of table ZZLIVE, each a key (ZZLiveBlock) with its
	/// LOGON_ID and LOGON_LANG. An unknown key gives an empty row.
	/// </summary>
	public class XLiveManagement
	{
		static readonly XLiveManagement _Instance = new XLiveManagement();

		public static XLiveManagement getInstance()
		{
			return _Instance;
		}

		public string DbName { get; set; } = "";

		public VContexts this[string cZZLiveBlock]
		{
			get
			{
				return new StreamContext(DbName).Rows("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVE WHERE LIVE_BLOCK = @p0", cZZLiveBlock).FirstOrDefault() ?? new VContexts();
			}
		}
	}

	/// <summary>
	/// Reads a query's text (table ZZQUERY) and hands it to ZZQLite, at most Restrict rows (0 = all).
	/// </summary>
	public class ZZSQLStatement
	{
		public StreamContext Trans { get; set; }

		public string UID_CODE { get; set; } = "";

		public string ZZLiveBlock { get; set; } = "";

		public int Restrict { get; set; }

		public ZZQLite oZZQLite { get; private set; }

		public void Process(string cQUERY_ID)
		{
			VContexts row = Trans.Rows("SELECT QUERY_TEXT FROM ZZQUERY WHERE QUERY_ID = @p0", cQUERY_ID).FirstOrDefault();
			oZZQLite = new ZZQLite(Trans, row == null ? "" : row.getValue("QUERY_TEXT"), Restrict);
		}
	}

	/// <summary>
	/// A query "SELECT TABLE.COLUMN, ... FROM ..." with the where clauses added to it. Values go to
	/// QueryRows as parameters; only the query's own column names are written into the text.
	/// </summary>
	public class ZZQLite
	{
		StreamContext _Trans;

		string _From;

		int _Restrict;

		List<string> _Clauses = new List<string>();

		List<object> _Values = new List<object>();

		internal ZZQLite(StreamContext objTrans, string cQUERY_TEXT, int iRestrict)
		{
			_Trans = objTrans;
			_Restrict = iRestrict;
			Match match = Regex.Match(cQUERY_TEXT, @"^\s*SELECT\s+(.+?)\s+FROM\s+(.+)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			_From = match.Groups[2].Value.Trim();
			foreach (string column in match.Groups[1].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] names = column.Trim().Split('.');
				AttributeMappings.Add(new AttributeMapping { TableName = names[0], ColumnName = names[names.Length - 1], Name = names[names.Length - 1] });
			}
		}

		public List<AttributeMapping> AttributeMappings { get; } = new List<AttributeMapping>();

		public string SQLStatement { get; private set; } = "";

		/// <summary>
		/// Keeps the rows where one of the columns contains the value. The columns are one name, a
		/// ';' list, or "ZZLOOKUP_ANY_COLUMN" for all of the query's columns; a name may come with or
		/// without its "TABLE." prefix. Nothing is added when the columns or the value are empty, or
		/// when no name is one of the query's own columns.
		/// </summary>
		public void AddXWhereClause(string cKey, string cColumns, string cValue)
		{
			if (string.IsNullOrEmpty(cColumns) || string.IsNullOrEmpty(cValue))
			{
				return;
			}
			string[] names = cColumns.Split(';');
			List<string> terms = AttributeMappings
				.Where(m => cColumns == "ZZLOOKUP_ANY_COLUMN" || names.Any(n => string.Equals(n, m.ColumnName, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(n, m.TableName + "." + m.ColumnName, StringComparison.OrdinalIgnoreCase)))
				.Select(m => m.TableName + "." + m.ColumnName + " LIKE @p" + _Values.Count).ToList();
			if (terms.Count > 0)
			{
				_Values.Add("%" + cValue + "%");
				_Clauses.Add("(" + string.Join(" OR ", terms) + ")");
			}
		}

		public void Make()
		{
			SQLStatement = "SELECT " + string.Join(", ", AttributeMappings.Select(m => m.TableName + "." + m.ColumnName)) + " FROM " + _From
				+ (_Clauses.Count > 0 ? " WHERE " + string.Join(" AND ", _Clauses) : "")
				+ (_Restrict > 0 ? " LIMIT " + _Restrict : "");
			_Trans.Bind(SQLStatement, _Values.ToArray());
		}
	}

	/// <summary>
	/// getDefault(table, column) reads the column from SQLite's table info: PK_COLUMN_BIT tells
	/// whether it is part of the table's key.
	/// </summary>
	public class ZZCOLUMN
	{
		public StreamContext Trans { get; set; }

		public bool PK_COLUMN_BIT { get; private set; }

		public void getDefault(string cTABLE_NAME, string cCOLUMN_NAME)
		{
			PK_COLUMN_BIT = Trans.Rows("SELECT pk FROM pragma_table_info(@p0) WHERE name = @p1 COLLATE NOCASE AND pk > 0", cTABLE_NAME, cCOLUMN_NAME).Count > 0;
		}
	}

	/// <summary>
	/// The screen's custom fields (table ZZCDF), in ORDINAL order.
	/// </summary>
	public class ZZCDF
	{
		public string UID_CODE { get; set; } = "";

		public StreamContext Trans { get; set; }

		public List<VContexts> ZZCDFS { get; private set; } = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = Trans.Rows("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}

	/// <summary>
	/// Field dependencies. The stand-in keeps none: Depends is empty after Process.
	/// </summary>
	public class XDepend
	{
		public string UID_CODE { get; set; } = "";

		public StreamContext Trans { get; set; }

		public List<VContexts> Depends { get; private set; }

		public void Process()
		{
			Depends = new List<VContexts>();
		}
	}

	/// <summary>
	/// Option lists; the screen only sets these values on it.
	/// </summary>
	public class XOption
	{
		public string UID_CODE { get; set; } = "";

		public StreamContext Trans { get; set; }
	}

	/// <summary>
	/// Key numbering; the screen only sets Trans on it.
	/// </summary>
	public class ZZHDKeyLib
	{
		public StreamContext Trans { get; set; }
	}

	/// <summary>
	/// Extra button sets of a screen. The stand-in has no such buttons, so BTNS stays null.
	/// </summary>
	public class ZZBTNS
	{
		public string BTNS_CODE { get; set; } = "";

		public string UID_CODE { get; set; } = "";

		public string BTN_CLASS_CODE { get; set; } = "";

		public string VIEW_STAGEU_CODE { get; set; } = "";

		public string DATA_STATUS_CODE { get; set; } = "";

		public StreamContext Trans { get; set; }

		public WebBTNS BTNS { get; private set; }

		public void Process()
		{
			BTNS = null;
		}
	}
}
