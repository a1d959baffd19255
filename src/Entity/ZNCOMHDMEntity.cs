/*
 * Holds one row of table ZNCOMHDM for the StreamContext data layer, which finds the table and each
 * column through the properties' AttributeMapping and moves values by reflection. Load fills every
 * mapped property from a SELECT and marks the entity Verified. SaveChanges inserts when Verified
 * is false, else updates by the table's primary key, and DeleteEntity removes by that key. Fields
 * start at "", 0 or DateTime.MinValue, and a column read back as NULL leaves its field at that
 * start value.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// One row of ZNCOMHDM: a combination code, its names, and its audit and security columns.
	/// </summary>
	public class ZNCOMHDMEntity : EntityObject
	{
		#region Private Variables...

		/// <summary>
		/// Every primary-key column of ZNCOMHDM needs a mapped property in this class, because
		/// KeyWhere looks each key column up among them for RetrieveEntity, update and delete.
		/// </summary>
		string	_COMBO_CODE	= "";	//組合代碼

		/// <summary>
		/// The four name columns are stored as given; an unset one is written as "" rather than
		/// NULL.
		/// </summary>
		string	_COMBO_NAME1	= "";	//組合名稱(1)

		string	_COMBO_NAME2	= "";	//組合名稱(2)

		string	_COMBO_NAME3	= "";	//組合名稱(3)

		string	_COMBO_NAME4	= "";	//組合名稱(4)

		/// <summary>
		/// MinValue means no date: Store writes it as NULL and any other date as "yyyy-MM-dd
		/// HH:mm:ss" text, so a NULL read back stays MinValue.
		/// </summary>
		DateTime	_ZADD_DATE	= DateTime.MinValue;	//新增日期

		string	_ZADD_USER	= "";	//新增人員

		DateTime	_ZCHG_DATE	= DateTime.MinValue;	//異動日期

		string	_ZCHG_USER	= "";	//異動人員

		/// <summary>
		/// The six security codes are only carried and stored here; they are not checked in this
		/// class.
		/// </summary>
		string	_ZSECURITY_CODE1	= "";

		string	_ZSECURITY_CODE2	= "";

		string	_ZSECURITY_CODE3	= "";

		string	_ZSECURITY_CODE4	= "";

		string	_ZSECURITY_CODE5	= "";

		string	_ZSECURITY_CODE6	= "";

		/// <summary>
		/// ZZDataPermission limits rows through this column, keeping those whose value is at most
		/// the user's SECURITY_RIGHT.
		/// </summary>
		int	_ZSECURITY_RIGHT	= 0;

		#endregion

		/// <summary>
		/// ZNCOMHDM.COMBO_CODE	//組合代碼
		/// </summary>
		#region COMBO_CODE
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="COMBO_CODE")]
		public string COMBO_CODE
		{
			get
			{
				return _COMBO_CODE;
			}
			set
			{
				// Condition and OrderBy find this column by the property name "COMBO_CODE", with
				// or without the "ZNCOMHDM." prefix and in any case.
				_COMBO_CODE = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.COMBO_NAME1	//組合名稱(1)
		/// </summary>
		#region COMBO_NAME1
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="COMBO_NAME1")]
		public string COMBO_NAME1
		{
			get
			{
				return _COMBO_NAME1;
			}
			set
			{
				_COMBO_NAME1 = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.COMBO_NAME2	//組合名稱(2)
		/// </summary>
		#region COMBO_NAME2
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="COMBO_NAME2")]
		public string COMBO_NAME2
		{
			get
			{
				return _COMBO_NAME2;
			}
			set
			{
				_COMBO_NAME2 = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.COMBO_NAME3	//組合名稱(3)
		/// </summary>
		#region COMBO_NAME3
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="COMBO_NAME3")]
		public string COMBO_NAME3
		{
			get
			{
				return _COMBO_NAME3;
			}
			set
			{
				_COMBO_NAME3 = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.COMBO_NAME4	//組合名稱(4)
		/// </summary>
		#region COMBO_NAME4
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="COMBO_NAME4")]
		public string COMBO_NAME4
		{
			get
			{
				return _COMBO_NAME4;
			}
			set
			{
				_COMBO_NAME4 = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZADD_DATE	//新增日期
		/// </summary>
		#region ZADD_DATE
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZADD_DATE")]
		public DateTime ZADD_DATE
		{
			// Load turns the stored value into a DateTime with Convert.ChangeType under the
			// invariant culture.
			get
			{
				return _ZADD_DATE;
			}
			set
			{
				_ZADD_DATE = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZADD_USER	//新增人員
		/// </summary>
		#region ZADD_USER
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZADD_USER")]
		public string ZADD_USER
		{
			get
			{
				return _ZADD_USER;
			}
			set
			{
				_ZADD_USER = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZCHG_DATE	//異動日期
		/// </summary>
		#region ZCHG_DATE
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZCHG_DATE")]
		public DateTime ZCHG_DATE
		{
			get
			{
				// Like ZADD_DATE, this is MinValue when the stored column is NULL.
				return _ZCHG_DATE;
			}
			set
			{
				_ZCHG_DATE = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZCHG_USER	//異動人員
		/// </summary>
		#region ZCHG_USER
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZCHG_USER")]
		public string ZCHG_USER
		{
			get
			{
				return _ZCHG_USER;
			}
			set
			{
				_ZCHG_USER = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZSECURITY_CODE1
		/// </summary>
		#region ZSECURITY_CODE1
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1
		{
			get
			{
				return _ZSECURITY_CODE1;
			}
			set
			{
				_ZSECURITY_CODE1 = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZSECURITY_CODE2
		/// </summary>
		#region ZSECURITY_CODE2
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2
		{
			get
			{
				return _ZSECURITY_CODE2;
			}
			set
			{
				_ZSECURITY_CODE2 = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZSECURITY_CODE3
		/// </summary>
		#region ZSECURITY_CODE3
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3
		{
			get
			{
				return _ZSECURITY_CODE3;
			}
			set
			{
				_ZSECURITY_CODE3 = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZSECURITY_CODE4
		/// </summary>
		#region ZSECURITY_CODE4
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4
		{
			get
			{
				return _ZSECURITY_CODE4;
			}
			set
			{
				_ZSECURITY_CODE4 = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZSECURITY_CODE5
		/// </summary>
		#region ZSECURITY_CODE5
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5
		{
			get
			{
				return _ZSECURITY_CODE5;
			}
			set
			{
				_ZSECURITY_CODE5 = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZSECURITY_CODE6
		/// </summary>
		#region ZSECURITY_CODE6
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6
		{
			get
			{
				return _ZSECURITY_CODE6;
			}
			set
			{
				_ZSECURITY_CODE6 = value;
			}
		}
		#endregion

		/// <summary>
		/// ZNCOMHDM.ZSECURITY_RIGHT
		/// </summary>
		#region ZSECURITY_RIGHT
		[AttributeMapping(TableName="ZNCOMHDM", ColumnName="ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT
		{
			// Example: a user whose SECURITY_RIGHT is 3 gets the term ZSECURITY_RIGHT < 4, so rows
			// valued 0 to 3 are kept and a row valued 5 is dropped. A user with no ZZDATARIGHT row
			// reads as 0 and reaches only rows valued 0 or below.
			get
			{
				return _ZSECURITY_RIGHT;
			}
			set
			{
				_ZSECURITY_RIGHT = value;
			}
		}
		#endregion
	}
}
