using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// One detail row of ZNCOMDTM, keyed by its COMBO_CODE and its own line number.
	/// </summary>
	public class ZNCOMDTMEntity : EntityObject
	{
		#region Private Variables...

		string	_COMBO_CODE	= "";	//組合代碼

		int	_SEQ_NO	= 0;	//項次

		#endregion

		/// <summary>
		/// ZNCOMDTM.COMBO_CODE	//組合代碼
		/// </summary>
		#region COMBO_CODE
		[AttributeMapping(TableName="ZNCOMDTM", ColumnName="COMBO_CODE")]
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
		/// ZNCOMDTM.SEQ_NO	//項次
		/// </summary>
		#region SEQ_NO
		[AttributeMapping(TableName="ZNCOMDTM", ColumnName="SEQ_NO")]
		public int SEQ_NO
		{
			get
			{
				return _SEQ_NO;
			}
			set
			{
				_SEQ_NO = value;
			}
		}
		#endregion
	}
}
