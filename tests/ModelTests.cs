/*
 * Drives UID02605AM directly on Fixture's freshly made tables, checking either the code of the
 * record returned or the Logistic message of its one exception. The helpers build entities and
 * events, and Rows inserts ZNCOMHDM rows through its own connection. Sql, Rows and Model each
 * close the current model's transaction first, so changes made through a model are visible to
 * Query only after Trans.Commit.
 */
using System.Linq;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02605A.Tests
{
	/// <summary>
	/// The jobs that UID02605AM does on its own: browse, update, rights, search and lookup, and the
	/// rules they rest on.
	/// </summary>
	public class ModelTests : Fixture
	{
		static UID02605AE Entity(string code = "", string name1 = "")
		{
			return new UID02605AE { COMBO_CODE = code, COMBO_NAME1 = name1 };
		}

		static XEventArgs Event(string code)
		{
			return new XEventArgs { UDEF_CODE = code };
		}

		static string Message(UID02605AE entity)
		{
			// Single() also fails the test unless there is exactly one exception.
			return entity.Exceptions.Single().Logistic;
		}

		[Fact]
		public void Browse_moves_through_the_codes_and_reports_both_ends()
		{
			// The table is still empty here, so FIRST reports DataBlank instead of returning a
			// record.
			Assert.Equal("DataBlank", Message(Model().Retrieves(Event("FIRST"), Entity())));
			// Rows go in out of order, so the results below show browsing follows code order (A1,
			// B2, C3) rather than insert order.
			Rows("B2:Beta", "A1:Alpha", "C3:Gamma");
			UID02605AM model = Model();
			Assert.Equal("A1", model.Retrieves(Event("FIRST"), Entity()).COMBO_CODE);
			Assert.Equal("C3", model.Retrieves(Event("LAST"), Entity()).COMBO_CODE);
			Assert.Equal("C3", model.Retrieves(Event("NEXT"), Entity("B2")).COMBO_CODE);
			Assert.Equal("A1", model.Retrieves(Event("PREV"), Entity("B2")).COMBO_CODE);
			Assert.Equal("DataEOF", Message(model.Retrieves(Event("NEXT"), Entity("C3"))));
			Assert.Equal("DataBOF", Message(model.Retrieves(Event("PREV"), Entity("A1"))));
			// An empty event code just shows the record of the entity's own code, here B2 with
			// status Verified.
			UID02605AE shown = model.Retrieves(Event(""), Entity("B2"));
			Assert.Equal("Beta|Verified", shown.COMBO_NAME1 + "|" + shown.DATA_STATUS_CODE);
		}

		[Fact]
		public void ZZOrderByAsc_set_to_NO_reverses_the_order()
		{
			Rows("A1:Alpha", "B2:Beta", "C3:Gamma");
			// The setting is written before Model() builds the model; with it, FIRST gives C3 and
			// NEXT from B2 moves back to A1.
			Sql("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO')");
			UID02605AM model = Model();
			Assert.Equal("C3", model.Retrieves(Event("FIRST"), Entity()).COMBO_CODE);
			Assert.Equal("A1", model.Retrieves(Event("NEXT"), Entity("B2")).COMBO_CODE);
			Assert.Equal("C3", model.Retrieves(Event("PREV"), Entity("B2")).COMBO_CODE);
		}

		[Fact]
		public void Update_changes_the_names_and_stamps_the_change()
		{
			Rows("A1:Alpha");
			UID02605AM model = Model();
			UID02605AE entity = Entity("A1", "Alpha2");
			entity.COMBO_NAME4 = "Four";
			Assert.Empty(model.Update(entity).Exceptions);
			Assert.Equal("DataNotFd", Message(model.Update(Entity("X0", "None"))));
			model.Trans.Commit();
			// Query uses its own connection, so it sees the update only after the Commit above;
			// (ZCHG_DATE IS NOT NULL) reads 1 in SQLite.
			Assert.Equal("Alpha2|Four|DEMO|1", Query("SELECT COMBO_NAME1 || '|' || COMBO_NAME4 || '|' || ZCHG_USER || '|' || (ZCHG_DATE IS NOT NULL) FROM ZNCOMHDM").Single());
			Assert.NotEqual("", entity.UZCHG_DATE);
		}

		[Fact]
		public void A_row_above_the_users_security_right_is_out_of_reach()
		{
			// Z9 gets ZSECURITY_RIGHT 90 where Rows' default is 0, so for DEMO, LAST stops at A1.
			Rows("A1:Alpha", "Z9:Secret:90");
			UID02605AM model = Model();
			Assert.Equal("A1", model.Retrieves(Event("LAST"), Entity()).COMBO_CODE);
			Assert.Equal("DataNotFd", Message(model.Update(Entity("Z9", "Changed"))));
			Assert.Equal("DataNotFd", Message(model.Delete(Entity("Z9"))));
		}

		[Fact]
		public void Without_its_right_each_job_is_refused_and_nothing_changes()
		{
			Rows("A1:Alpha");
			UID02605AM model = Model("NOBODY");
			Assert.Equal("NotAccessRight", Message(model.Retrieves(Event("FIRST"), Entity())));
			Assert.Equal("NotAccessRight", Message(model.Search(new XEventArgs { Top = 9 }, Entity())));
			Assert.Equal("NotAddnewRight", Message(model.AddNew(Entity("B2", "Beta"))));
			Assert.Equal("NotUpdateRight", Message(model.Update(Entity("A1", "Changed"))));
			Assert.Equal("NotDeleteRight", Message(model.Delete(Entity("A1"))));
			model.Trans.Commit();
			Assert.Equal(new[] { "A1:Alpha" }, Query("SELECT COMBO_CODE || ':' || COMBO_NAME1 FROM ZNCOMHDM"));
		}

		[Fact]
		public void Search_keeps_the_rows_matching_every_filter_within_Top_each_with_its_key()
		{
			Rows("A1:Apple", "A2:Apricot", "A3:Avocado", "A4:Papaya", "B1:Pear");
			// Top 1 yields two rows, and Top 11 below yields 12, so Search returns Top + 1 rows.
			// Both filters match as contained text, "a" matching the upper-case codes: A1, A2 and
			// A4 qualify, and the first two come back.
			XEventArgs args = new XEventArgs { Top = 1 };
			args.Data["T1"] = "ZNCOMHDM.COMBO_CODE";
			args.Data["V1"] = "a";
			args.Data["T2"] = "COMBO_NAME1";
			args.Data["V2"] = "P";
			UID02605AE found = Model().Search(args, Entity());
			Assert.Equal(new[] { "A1:Apple", "A2:Apricot" }, found.Wxf.Rows.Select(r => r.getValue("COMBO_CODE") + ":" + r.getValue("COMBO_NAME1")));
			Spliter key = new Spliter(found.Wxf.Rows[1].getValue("PK_DATA")) { DecodeBase64 = true };
			key.Split();
			Assert.Equal("A2", key["COMBO_CODE"]);
			// The five earlier rows stay, giving 17 in all, so the 12 returned is the limit and
			// not the row count.
			Rows(Enumerable.Range(10, 12).Select(i => "C" + i + ":Cherry").ToArray());
			Assert.Equal(12, Model().Search(new XEventArgs { Top = 11 }, Entity()).Wxf.Rows.Count);
		}

		[Fact]
		public void A_where_clause_on_a_column_that_the_query_lacks_adds_nothing()
		{
			Rows("A1:Apple", "B1:Pear");
			XEventArgs args = new XEventArgs { Top = 9 };
			args.Data["T1"] = "ZADD_USER";
			args.Data["V1"] = "nobody";
			Assert.Equal(2, Model().Search(args, Entity()).Wxf.Rows.Count);
		}

		[Fact]
		public void Lookup_on_one_column_shows_the_first_record_containing_the_text()
		{
			Rows("A1:Banana", "B2:Apple", "C3:Pineapple");
			XEventArgs args = Event("LOOKUP");
			// Banana does not contain "apple"; Apple (B2) and Pineapple (C3) do, and B2 comes
			// first in code order.
			args.Data["LOOKUP_DATA"] = "apple";
			args.Data["LOOKUP_COLUMN_NAME"] = "ZNCOMHDM.COMBO_NAME1";
			UID02605AM model = Model();
			Assert.Equal("B2", model.Retrieves(args, Entity()).COMBO_CODE);
			// No name contains "A1", so the entity comes back Unproven.
			args.Data["LOOKUP_DATA"] = "A1";
			Assert.Equal("Unproven", model.Retrieves(args, Entity()).DATA_STATUS_CODE);
		}
	}
}
