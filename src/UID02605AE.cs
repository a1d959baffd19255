/*
 * Holds one customer record as a plain entity. The code and the four names carry AttributeMapping
 * to ZNCOMHDM columns, while the status, activity, security, audit and Wxf values ride along
 * unmapped. UID02605AUI passes instances of it to and from UID02605AM and decides whether to
 * accept a result by reading DATA_STATUS_CODE and the Exceptions list. PK_DATA is the only derived
 * member, and it is rebuilt from COMBO_CODE on each read.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	public class UID02605AE : EntityObject
	{
		#region Private Variables...
		
		/// <summary>
		/// Each string field except the status code starts as an empty string rather than null, so
		/// a fresh entity can be concatenated and compared without null checks, as PK_DATA does
		/// with COMBO_CODE.
		/// </summary>
		string			_COMBO_CODE					= "";	//客戶簡碼
		
		string			_COMBO_NAME1				= "";	//客戶名稱1

		string			_COMBO_NAME2				= "";	//客戶名稱2

		string			_COMBO_NAME3				= "";	//客戶名稱3

		string			_COMBO_NAME4				= "";	//客戶名稱4

		/// <summary>
		/// This public, mutable list starts empty. The UI handlers treat a count of zero as success
		/// and copy the list to the view either way.
		/// </summary>
		public	List<LogisticException>	Exceptions	= new List<LogisticException>();

		string			_DATA_ATVT_CODE				= "";

		/// <summary>
		/// Starts at "Unproven". OnRetrieve in UID02605AUI adopts a retrieved entity only when this
		/// reads "Verified", so a retrieved entity whose status was never changed is not adopted.
		/// </summary>
		string			_DATA_STATUS_CODE			= "Unproven";

		string			_ATVT_CODE					= "";

		string			_P_DATA						= "";
		
		/// <summary>
		/// Each entity gets its own Wxf instance, so two entities share one only if the setter
		/// assigns the same object to both.
		/// </summary>
		Wxf				_Wxf						= new Wxf();
  		
		string			_USECURITY_CODE1			= "";
  		
		string			_USECURITY_CODE2			= "";

		string			_USECURITY_CODE3			= "";

		string			_USECURITY_CODE4			= "";

		string			_USECURITY_CODE5			= "";

		string			_USECURITY_CODE6			= "";

		int				_USECURITY_RIGHT			= 50;

		string			_UZADD_DATE					= "";			//異動日期

		string			_UZADD_USER					= "";				//異動人員

		string			_UZCHG_DATE					= "";			//異動日期

		string			_UZCHG_USER					= "";				//異動人員
		#endregion

		
		/// <summary>
		/// ZNCOMHDM.COMBO_CODE	//客戶簡碼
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
				_COMBO_CODE = value;
			}
		}
		
		#endregion
		/// <summary>
		/// ZNCOMHDM.COMBO_NAME1	//客戶名稱1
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
		/// ZNCOMHDM.COMBO_NAME2	//客戶名稱2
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
		/// ZNCOMHDM.COMBO_NAME3	//客戶名稱3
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
		/// ZNCOMHDM.COMBO_NAME4	//客戶名稱4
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

		#region DATA_STATUS_CODE
		/// <summary>
		/// From here down no property carries AttributeMapping, unlike the five ZNCOMHDM columns
		/// above.
		/// </summary>
		public string DATA_STATUS_CODE
		{
			get
			{
				return _DATA_STATUS_CODE;
			}
			set
			{
				_DATA_STATUS_CODE = value;
			}
		}
		#endregion

		#region DATA_ATVT_CODE
		public string DATA_ATVT_CODE
		{
			get
			{
				return _DATA_ATVT_CODE;
			}
			set
			{
				_DATA_ATVT_CODE = value;
			}
		}
		#endregion
		
		#region ATVT_CODE
		public string ATVT_CODE
		{
			get
			{
				return _ATVT_CODE;
			}
			set
			{
				_ATVT_CODE = value;
			}
		}
		#endregion

		#region P_DATA
		public string P_DATA
		{
			get
			{
				return _P_DATA;
			}
			set
			{
				_P_DATA = value;
			}
		}
		#endregion

		#region Wxf
		public Wxf Wxf
		{
			get
			{
				return _Wxf;
			}
			set
			{
				_Wxf = value;
			}
		}
		#endregion
		
		#region PK_DATA
		/// <summary>
		/// This is read-only and recomputed on every read. A COMBO_CODE of "A01" gives the
		/// Base64Encoder result for "COMBO_CODE=A01", and an empty code still encodes
		/// "COMBO_CODE=". The name=value form matches the pairs that the PICKUP branch of
		/// OnRetrieve splits on '=' to read COMBO_CODE back.
		/// </summary>
		public string PK_DATA
		{
			get
			{
				return ZZGeneral.Base64Encoder("COMBO_CODE=" + COMBO_CODE);
			}
		}
		#endregion

		/// <summary>
		/// ZSUSECURI.USECURITY_CODE1
		/// </summary>
		#region USECURITY_CODE1
		public string USECURITY_CODE1
		{
			get
			{
				return _USECURITY_CODE1;
			}
			set
			{
				_USECURITY_CODE1 = value;
			}
		}
		#endregion
		/// <summary>
		/// ZSUSECURI.USECURITY_CODE2
		/// </summary>
		#region USECURITY_CODE2
		public string USECURITY_CODE2
		{
			get
			{
				return _USECURITY_CODE2;
			}
			set
			{
				_USECURITY_CODE2 = value;
			}
		}
		#endregion
		/// <summary>
		/// ZSUSECURI.USECURITY_CODE3
		/// </summary>
		#region USECURITY_CODE3
		public string USECURITY_CODE3
		{
			get
			{
				return _USECURITY_CODE3;
			}
			set
			{
				_USECURITY_CODE3 = value;
			}
		}
		#endregion
		/// <summary>
		/// ZSUSECURI.USECURITY_CODE4
		/// </summary>
		#region USECURITY_CODE4
		public string USECURITY_CODE4
		{
			get
			{
				return _USECURITY_CODE4;
			}
			set
			{
				_USECURITY_CODE4 = value;
			}
		}
		#endregion
		/// <summary>
		/// ZSUSECURI.USECURITY_CODE5
		/// </summary>
		#region USECURITY_CODE5
		public string USECURITY_CODE5
		{
			get
			{
				return _USECURITY_CODE5;
			}
			set
			{
				_USECURITY_CODE5 = value;
			}
		}
		#endregion
		/// <summary>
		/// ZSUSECURI.USECURITY_CODE6
		/// </summary>
		#region USECURITY_CODE6
		public string USECURITY_CODE6
		{
			get
			{
				return _USECURITY_CODE6;
			}
			set
			{
				_USECURITY_CODE6 = value;
			}
		}
		#endregion
		/// <summary>
		/// ZSUSECURI.USECURITY_RIGHT
		/// </summary>
		#region USECURITY_RIGHT
		public int USECURITY_RIGHT
		{
			// Starts at 50 rather than 0, so an entity that never has it assigned reports 50.
			get
			{
				return _USECURITY_RIGHT;
			}
			set
			{
				_USECURITY_RIGHT = value;
			}
		}
		#endregion
		
		#region UZADD_DATE
		public string UZADD_DATE
		{
			get
			{
				return _UZADD_DATE;
			}
			set
			{
				_UZADD_DATE = value;
			}
		}
		#endregion

		#region UZADD_USER
		public string UZADD_USER
		{
			get
			{
				return _UZADD_USER;
			}
			set
			{
				_UZADD_USER = value;
			}
		}
		#endregion

		#region UZCHG_DATE
		public string UZCHG_DATE
		{
			get
			{
				return _UZCHG_DATE;
			}
			set
			{
				_UZCHG_DATE = value;
			}
		}
		#endregion

		#region UZCHG_USER
		public string UZCHG_USER
		{
			get
			{
				return _UZCHG_USER;
			}
			set
			{
				_UZCHG_USER = value;
			}
		}
		#endregion

	}
}
