// Stand-in for the framework's data layer Dot.StreamObject, which is not to be had: entities mapped by
// AttributeMapping, read and written in SQLite through Mono.Data.Sqlite. Values always go to SQLite
// as parameters; only table and column names taken from the mappings are written into the SQL text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	/// <summary>
	/// The base of every entity. Verified is true once the row was read from or saved to the database.
	/// </summary>
	public class EntityObject
	{
		public bool Verified { get; set; }
	}

	/// <summary>
	/// Maps an entity property, or a query column, to TABLE.COLUMN.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string TableName { get; set; }

		public string ColumnName { get; set; }

		public string Name { get; set; }
	}

	/// <summary>
	/// A row of named values; a missing name reads as "" or 0.
	/// </summary>
	public class VContexts : Dictionary<string, string>
	{
		public VContexts() : base(StringComparer.OrdinalIgnoreCase)
		{
		}

		public string getValue(string name)
		{
			string value;
			return TryGetValue(name, out value) && value != null ? value : "";
		}

		public int getInteger(string name)
		{
			int value;
			int.TryParse(getValue(name), out value);
			return value;
		}

		public bool getBoolean(string name)
		{
			return new[] { "YES", "Y", "1", "TRUE" }.Contains(getValue(name).ToUpperInvariant());
		}
	}

	/// <summary>
	/// A business message: the field or screen (Name), the message code (Logistic) and a reference.
	/// </summary>
	public class LogisticException : Exception
	{
		public LogisticException(string name, string logistic, string refx) : base(name + ": " + logistic)
		{
			Name = name;
			Logistic = logistic;
			Refx = refx;
		}

		public string Name { get; }

		public string Logistic { get; }

		public string Refx { get; }
	}

	/// <summary>
	/// A connection to the SQLite file that DbName names (relative to the application's folder).
	/// While Writeable, the work runs in a transaction that Commit or RollBack ends; the next call
	/// after either opens a new one, and Close rolls back what was not committed. Outside a
	/// transaction the connection closes after each statement.
	/// </summary>
	public class StreamContext
	{
		string _DbName;

		SqliteConnection _Connection;

		SqliteTransaction _Transaction;

		Dictionary<string, object[]> _Bound = new Dictionary<string, object[]>();

		public StreamContext(string dbName)
		{
			_DbName = dbName;
		}

		public bool Writeable { get; set; }

		public void Commit()
		{
			_Transaction?.Commit();
			_Transaction = null;
		}

		public void RollBack()
		{
			_Transaction?.Rollback();
			_Transaction = null;
		}

		public void Close()
		{
			RollBack();
			_Connection?.Close();
			_Connection = null;
		}

		public void RetrieveEntity(EntityObject objEntity)
		{
			List<object> values = new List<object>();
			EntityObject found = Load(objEntity.GetType(), " WHERE " + KeyWhere(objEntity, values), values).FirstOrDefault();
			if (found != null)
			{
				foreach (PropertyInfo property in Mapped(objEntity.GetType()))
				{
					property.SetValue(objEntity, property.GetValue(found));
				}
				objEntity.Verified = true;
			}
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve objRetrieve)
		{
			return RetrieveEntitys(objRetrieve).FirstOrDefault();
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objRetrieve) where T : EntityObject
		{
			return RetrieveEntitys(objRetrieve).Cast<T>().ToList();
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objRetrieve)
		{
			List<object> values = new List<object>();
			string where = objRetrieve.Root == null ? "" : objRetrieve.Root.Where(values);
			string sql = (where != "" ? " WHERE " + where : "")
				+ (objRetrieve.Orders.Count > 0 ? " ORDER BY " + string.Join(", ", objRetrieve.Orders) : "")
				+ (objRetrieve.Top > 0 ? " LIMIT " + objRetrieve.Top : "");
			return Load(objRetrieve.EntityType, sql, values);
		}

		/// <summary>
		/// Inserts an entity that is not Verified, else updates its row by the table's key.
		/// </summary>
		public void SaveChanges(EntityObject objEntity)
		{
			List<PropertyInfo> properties = Mapped(objEntity.GetType());
			List<object> values = properties.Select(p => Store(p.GetValue(objEntity))).ToList();
			List<string> columns = properties.Select(Column).ToList();
			string table = Table(objEntity.GetType());
			if (!objEntity.Verified)
			{
				Execute("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES ("
					+ string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")", values);
			}
			else
			{
				string set = string.Join(", ", columns.Select((c, i) => c + " = @p" + i));
				Execute("UPDATE " + table + " SET " + set + " WHERE " + KeyWhere(objEntity, values), values);
			}
			objEntity.Verified = true;
		}

		public void DeleteEntity(EntityObject objEntity)
		{
			List<object> values = new List<object>();
			Execute("DELETE FROM " + Table(objEntity.GetType()) + " WHERE " + KeyWhere(objEntity, values), values);
		}

		/// <summary>
		/// The rows of a query as named values, for the framework's own tables.
		/// </summary>
		internal List<VContexts> Rows(string sql, params object[] values)
		{
			List<string> names = new List<string>();
			return Read(sql, values, 0, names).Select(r =>
			{
				VContexts row = new VContexts();
				for (int i = 0; i < names.Count; i++)
				{
					row[names[i]] = Convert.ToString(r[i], CultureInfo.InvariantCulture);
				}
				return row;
			}).ToList();
		}

		internal List<object[]> Read(string sql, IList<object> values, int top, List<string> names = null)
		{
			List<object[]> rows = new List<object[]>();
			using (SqliteCommand command = Command(sql, values))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				for (int i = 0; names != null && i < reader.FieldCount; i++)
				{
					names.Add(reader.GetName(i));
				}
				while ((top <= 0 || rows.Count < top) && reader.Read())
				{
					object[] row = new object[reader.FieldCount];
					reader.GetValues(row);
					rows.Add(row);
				}
			}
			CloseIdle();
			return rows;
		}

		internal void Execute(string sql, IList<object> values)
		{
			using (SqliteCommand command = Command(sql, values))
			{
				command.ExecuteNonQuery();
			}
			CloseIdle();
		}

		void CloseIdle()
		{
			if (_Transaction == null)
			{
				Close();
			}
		}

		/// <summary>
		/// Keeps the parameter values of a statement built elsewhere (ZZQLite), for QueryRows.
		/// </summary>
		internal void Bind(string sql, object[] values)
		{
			_Bound[sql] = values;
		}

		internal object[] Bound(string sql)
		{
			object[] values;
			return _Bound.TryGetValue(sql, out values) ? values : new object[0];
		}

		SqliteCommand Command(string sql, IList<object> values)
		{
			if (_Connection == null)
			{
				_Connection = new SqliteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _DbName) + ";Default Timeout=30");
				_Connection.Open();
			}
			if (Writeable && _Transaction == null)
			{
				_Transaction = _Connection.BeginTransaction();
			}
			SqliteCommand command = _Connection.CreateCommand();
			command.CommandText = sql;
			command.Transaction = _Transaction;
			for (int i = 0; i < values.Count; i++)
			{
				command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
			}
			return command;
		}

		List<EntityObject> Load(Type type, string sql, List<object> values)
		{
			List<PropertyInfo> properties = Mapped(type);
			sql = "SELECT " + string.Join(", ", properties.Select(Column)) + " FROM " + Table(type) + sql;
			return Read(sql, values, 0).Select(row =>
			{
				EntityObject entity = (EntityObject) Activator.CreateInstance(type);
				for (int i = 0; i < properties.Count; i++)
				{
					if (!(row[i] is DBNull))
					{
						properties[i].SetValue(entity, Convert.ChangeType(row[i], properties[i].PropertyType, CultureInfo.InvariantCulture));
					}
				}
				entity.Verified = true;
				return entity;
			}).ToList();
		}

		/// <summary>
		/// "KEY1 = @pN AND ..." over the table's own primary key, adding the entity's key values.
		/// </summary>
		string KeyWhere(EntityObject objEntity, List<object> values)
		{
			List<PropertyInfo> properties = Mapped(objEntity.GetType());
			List<string> keys = Rows("SELECT name FROM pragma_table_info(@p0) WHERE pk > 0 ORDER BY pk", Table(objEntity.GetType()))
				.Select(r => r.getValue("name")).ToList();
			return string.Join(" AND ", keys.Select(k =>
			{
				values.Add(Store(properties.First(p => string.Equals(Column(p), k, StringComparison.OrdinalIgnoreCase)).GetValue(objEntity)));
				return k + " = @p" + (values.Count - 1);
			}));
		}

		static object Store(object value)
		{
			if (value is DateTime)
			{
				DateTime date = (DateTime) value;
				return date == DateTime.MinValue ? null : date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
			return value;
		}

		internal static List<PropertyInfo> Mapped(Type type)
		{
			return type.GetProperties().Where(p => p.GetCustomAttribute<AttributeMapping>() != null).ToList();
		}

		static string Table(Type type)
		{
			return Mapped(type)[0].GetCustomAttribute<AttributeMapping>().TableName;
		}

		internal static string Column(PropertyInfo property)
		{
			return property.GetCustomAttribute<AttributeMapping>().ColumnName;
		}
	}

	/// <summary>
	/// What RetrieveEntitys reads: the entity type, its condition, order and Top (0 = no limit).
	/// </summary>
	public class CriteriaRetrieve
	{
		public CriteriaRetrieve(Type type)
		{
			EntityType = type;
		}

		public Type EntityType { get; }

		public int Top { get; set; }

		internal Condition Root { get; private set; }

		internal List<string> Orders { get; } = new List<string>();

		public Condition NewCondition()
		{
			Root = new Condition(EntityType);
			return Root;
		}

		public void OrderBy(string name, bool ascending)
		{
			string column = Condition.ColumnOf(EntityType, name);
			if (column != null)
			{
				Orders.Add(column + (ascending ? " ASC" : " DESC"));
			}
		}
	}

	/// <summary>
	/// Terms ANDed together; the child conditions are ORed with each other, and their group is ANDed
	/// with the terms. A name is a property name, with or without its "TABLE." prefix; a name that maps
	/// to no column adds nothing.
	/// </summary>
	public class Condition
	{
		Type _Type;

		List<Tuple<string, string, object>> _Terms = new List<Tuple<string, string, object>>();

		List<Condition> _Children = new List<Condition>();

		internal Condition(Type type)
		{
			_Type = type;
		}

		public void Equals(string name, object value)
		{
			Add(name, "=", value);
		}

		public void GreaterThan(string name, object value)
		{
			Add(name, ">", value);
		}

		public void LessThan(string name, object value)
		{
			Add(name, "<", value);
		}

		/// <summary>
		/// The column contains the text.
		/// </summary>
		public void Expression(string name, string text)
		{
			Add(name, "LIKE", "%" + text + "%");
		}

		public Condition NewCondition()
		{
			Condition child = new Condition(_Type);
			_Children.Add(child);
			return child;
		}

		internal string Where(List<object> values)
		{
			List<string> parts = _Terms.Select(t =>
			{
				values.Add(t.Item3);
				return t.Item1 + " " + t.Item2 + " @p" + (values.Count - 1);
			}).ToList();
			List<string> children = _Children.Select(c => c.Where(values)).Where(w => w != "").ToList();
			if (children.Count > 0)
			{
				parts.Add("((" + string.Join(") OR (", children) + "))");
			}
			return string.Join(" AND ", parts);
		}

		void Add(string name, string op, object value)
		{
			string column = ColumnOf(_Type, name);
			if (column != null)
			{
				_Terms.Add(Tuple.Create(column, op, value));
			}
		}

		internal static string ColumnOf(Type type, string name)
		{
			name = (name ?? "").Substring((name ?? "").LastIndexOf('.') + 1);
			PropertyInfo property = StreamContext.Mapped(type).FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
			return property == null ? null : StreamContext.Column(property);
		}
	}

	/// <summary>
	/// The rows of CommandText, at most Top of them (0 = all), with the parameter values that the
	/// statement was built with (see ZZQLite.Make).
	/// </summary>
	public class QueryRows
	{
		StreamContext _Trans;

		List<object[]> _Rows = new List<object[]>();

		int _Index;

		public QueryRows(StreamContext objTrans)
		{
			_Trans = objTrans;
		}

		public string CommandText { get; set; }

		public int Top { get; set; }

		public bool EOF
		{
			get { return _Index >= _Rows.Count; }
		}

		public object this[int index]
		{
			get { return _Rows[_Index][index]; }
		}

		public void Open()
		{
			_Rows = _Trans.Read(CommandText, _Trans.Bound(CommandText), Top);
			_Index = 0;
		}

		public void MoveNext()
		{
			_Index++;
		}

		public void Close()
		{
			_Rows.Clear();
		}
	}

	/// <summary>
	/// A grid of rows: the declared columns, then rows of named values, each with its PK_DATA.
	/// </summary>
	public class Wxf
	{
		VContexts _Row;

		public List<AttributeMapping> Columns { get; } = new List<AttributeMapping>();

		public List<VContexts> Rows { get; } = new List<VContexts>();

		public void XDeclareStart()
		{
			Columns.Clear();
		}

		public void XDeclare(AttributeMapping objMapping)
		{
			Columns.Add(objMapping);
		}

		/// <summary>
		/// Ends the declaration: the grid starts again with no rows.
		/// </summary>
		public void XDeclareFinal()
		{
			Rows.Clear();
		}

		public void AddNew()
		{
			_Row = new VContexts();
		}

		public object this[string name]
		{
			get { return _Row.getValue(name); }
			set { _Row[name] = Convert.ToString(value, CultureInfo.InvariantCulture); }
		}

		public string PK_DATA
		{
			get { return _Row.getValue("PK_DATA"); }
			set { _Row["PK_DATA"] = value; }
		}

		public void Update()
		{
			Rows.Add(_Row);
		}
	}
}
