/*
 * Runs screen jobs through the page handler as encoded query strings of form fields and event
 * arguments, then checks the returned HTML and the database rows. Each test seeds rows through the
 * fixture's SQL helpers, calls Page, and reads input values and list codes back out of the markup.
 * ActiveTab chains two requests: it takes the hidden panel fields that a lookup writes and posts
 * them back with an ACTIVETAB event.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace UID02605A.Tests
{
	/// <summary>
	/// The jobs as a user runs them from the page: each request goes through the page handler.
	/// </summary>
	public class PageTests : Fixture
	{
		/// <summary>
		/// Ends with '&amp;' so each test appends its own pairs directly.
		/// </summary>
		const string POST = "IsPostBack=1&ZZEventStatus=VIEW&";

		[Fact]
		public void Opening_the_screen_shows_the_first_record_its_captions_custom_fields_and_list()
		{
			// Rows go in as B2 then A1, yet the screen opens on A1 and lists A1 first, so both
			// follow code order rather than insert order.
			Rows("B2:Beta", "A1:Alpha");
			// A custom field of type 'N' is shown as a number input named Txt_CDF_COLOR, with its
			// name as the caption.
			Sql("INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_NAME01, ORDINAL) VALUES ('UID02605A', 'COLOR', 'N', 'Colour', 107000)");
			string html = Page("");
			Assert.Contains("<th>組合代碼 *</th><td><input type=\"text\" class=\"zzf\" name=\"Txt_ZNCOMHDM_COMBO_CODE\" value=\"A1\"", html);
			Assert.Contains("<th>組合名稱(1) *</th>", html);
			Assert.Contains("<th>Colour</th><td><input type=\"number\" class=\"zzf\" name=\"Txt_CDF_COLOR\"", html);
			Assert.Equal(new[] { "A1", "B2" }, Listed(html));
			Assert.Contains("<tr class=\"zzpointer\" onclick=\"zz('RETRIEVE;PICKUP','VIEW','Q09NQk9fQ09ERT1BMQ==')\"><td>A1</td>", html);
			// A lnk_ argument carrying a code opens that record directly.
			Assert.Equal("Beta", Field(Page("lnk_ZNCOMHDM_COMBO_CODE=B2"), "Txt_ZNCOMHDM_COMBO_NAME1"));
		}

		[Fact]
		public void Adding_fills_the_defaults_then_saves_the_typed_record_once()
		{
			Sql("INSERT INTO ZZDEFAULT VALUES ('UID02605A', 'COMBO_NAME2', 'Preset')");
			string html = Page("IsPostBack=1&ZZEventArgs=DEFAULT&ZZEventStatus=ADDNEW");
			Assert.Equal("Preset", Field(html, "Txt_ZNCOMHDM_COMBO_NAME2"));
			Assert.Contains("name=\"Txt_ZNCOMHDM_COMBO_CODE\" value=\"\" maxlength=\"12\">", html);
			// '+' is a URL-encoded space, so " N1 " is stored trimmed as N1. The empty NAME1 gives
			// DataMiss, and appending "New" completes the request.
			string add = "IsPostBack=1&ZZEventArgs=ADDNEW&ZZEventStatus=VIEW&ZZVIEW_STATUS_CODE=ADDNEW&Txt_ZNCOMHDM_COMBO_CODE=+N1+&Txt_ZNCOMHDM_COMBO_NAME2=Preset&Txt_ZNCOMHDM_COMBO_NAME1=";
			Assert.Contains("<li>COMBO_NAME1: DataMiss</li>", Page(add));
			Assert.Contains("name=\"ZZVIEW_STATUS_CODE\" value=\"VIEW\"", Page(add + "New"));
			// Single() fails if the DataMiss request saved anything, so this proves exactly one
			// insert, stamped with user DEMO, an add date, code HQ and right 50.
			Assert.Equal("N1|New|Preset|DEMO|1|HQ|50", Query("SELECT COMBO_CODE || '|' || COMBO_NAME1 || '|' || COMBO_NAME2 || '|' || ZADD_USER || '|' || (ZADD_DATE IS NOT NULL)"
				+ " || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM ZNCOMHDM").Single());
			// Posting the same code again reports DataExist instead of adding a second row.
			Assert.Contains("<li>COMBO_CODE: DataExist</li>", Page(add + "Again"));
		}

		[Fact]
		public void Deleting_removes_the_record_and_its_details_then_shows_the_next()
		{
			Rows("A1:Alpha", "B2:Beta");
			// A1 has two detail rows and B2 has one. After the delete, only B2 is left in both
			// tables.
			Sql("INSERT INTO ZNCOMDTM VALUES ('A1', 1), ('A1', 2), ('B2', 1)");
			string html = Page(POST + "ZZEventArgs=DELETE&Txt_ZNCOMHDM_COMBO_CODE=A1&Txt_ZNCOMHDM_COMBO_NAME1=Alpha");
			Assert.Equal("B2", Field(html, "Txt_ZNCOMHDM_COMBO_CODE"));
			Assert.Equal(new[] { "B2", "B2" }, Query("SELECT COMBO_CODE FROM ZNCOMHDM UNION ALL SELECT COMBO_CODE FROM ZNCOMDTM"));
			// With the detail table gone, the next delete fails with an error listed under the
			// screen code. Header B2 survives, so the header delete is not committed either.
			Sql("DROP TABLE ZNCOMDTM");
			Assert.Contains("<li>UID02605A: ", Page(POST + "ZZEventArgs=DELETE&Txt_ZNCOMHDM_COMBO_CODE=B2&Txt_ZNCOMHDM_COMBO_NAME1=Beta"));
			Assert.Equal(new[] { "B2" }, Query("SELECT COMBO_CODE FROM ZNCOMHDM"));
		}

		[Fact]
		public void A_user_defined_event_keeps_the_record_and_commits_nothing()
		{
			Rows("A1:Alpha");
			// PRINT;LABEL echoes the typed name back to the page while the stored name stays
			// Alpha.
			string html = Page(POST + "ZZEventArgs=PRINT;LABEL&Txt_ZNCOMHDM_COMBO_CODE=A1&Txt_ZNCOMHDM_COMBO_NAME1=Typed");
			Assert.Equal("Typed", Field(html, "Txt_ZNCOMHDM_COMBO_NAME1"));
			Assert.Equal(new[] { "Alpha" }, Query("SELECT COMBO_NAME1 FROM ZNCOMHDM"));
		}

		[Fact]
		public void The_security_and_audit_captions_need_the_SECURITY_CODE_right()
		{
			Rows("A1:Alpha");
			Assert.Contains("<th>安全代碼(1)</th>", Page(""));
			// Without this right, the security caption disappears but the screen-code caption
			// stays.
			Sql("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'SECURITY_CODE'");
			string html = Page("");
			Assert.DoesNotContain("安全代碼(1)", html);
			Assert.Contains("<th>畫面代碼</th>", html);
		}

		[Fact]
		public void Lookup_on_any_column_shows_the_first_match_and_filters_the_list()
		{
			Rows("A1:Apple", "B2:Banana", "C3:Cherry", "D4:Pineapple");
			// Txt_Quick_Data is appended per case. The search runs across all columns without
			// regard to case: "apple" finds Apple and Pineapple, and "c3" finds code C3. The
			// current code B2 is not kept.
			string lookup = POST + "ZZEventArgs=RETRIEVE;LOOKUP&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_ZNCOMHDM_COMBO_CODE=B2&Txt_Quick_Data=";
			string html = Page(lookup + "apple");
			Assert.Equal("A1", Field(html, "Txt_ZNCOMHDM_COMBO_CODE"));
			Assert.Equal(new[] { "A1", "D4" }, Listed(html));
			Assert.Equal(new[] { "C3" }, Listed(Page(lookup + "c3")));
		}

		[Fact]
		public void Picking_a_list_row_shows_its_record_and_the_list_pages_15_rows()
		{
			// There are 17 codes, C10 to C26. The first page lists 15 of them, and page 1 holds
			// only C25 and C26, so pages count from zero.
			Rows(Enumerable.Range(10, 17).Select(i => "C" + i + ":Name" + i).ToArray());
			string html = Page("");
			Assert.Equal(15, Listed(html).Length);
			// Takes the argument from C13's onclick as it stands and URL-encodes it before posting
			// it as ZZEventOpts.
			string key = Regex.Match(html, "PICKUP','VIEW','([^']*)'\\)\"><td>C13<").Groups[1].Value;
			html = Page(POST + "ZZEventArgs=RETRIEVE;PICKUP&Txt_ZNCOMHDM_COMBO_CODE=C10&Wxf.PAGE=1&ZZEventOpts=" + HttpUtility.UrlEncode(key));
			Assert.Equal("Name13", Field(html, "Txt_ZNCOMHDM_COMBO_NAME1"));
			Assert.Equal(new[] { "C25", "C26" }, Listed(html));
		}

		[Fact]
		public void ActiveTab_restores_the_lookup_column_and_record_that_the_panels_carry()
		{
			Rows("A1:Apple", "B2:Banana", "C3:Mango");
			// "an" matches Banana and Mango. B2 is shown even though ACTIVETAB posts A1.
			string html = ActiveTab("Txt_Quick_Field=ZNCOMHDM.COMBO_NAME1&Txt_Quick_Data=an");
			Assert.Equal("Banana", Field(html, "Txt_ZNCOMHDM_COMBO_NAME1"));
			Assert.Equal("an", Field(html, "Txt_Quick_Data"));
			Assert.Equal("ZNCOMHDM.COMBO_NAME1", Field(html, "Txt_Quick_Field"));
			Assert.Equal(new[] { "B2", "C3" }, Listed(html));
			// With no field given, the column falls back to COMBO_CODE, so "3" matches C3 alone.
			html = ActiveTab("Txt_Quick_Data=3");
			Assert.Equal("COMBO_CODE", Field(html, "Txt_Quick_Field"));
			Assert.Equal(new[] { "C3" }, Listed(html));
		}

		/// <summary>
		/// RETRIEVE;ACTIVETAB with the panels that a lookup with these values left on the page.
		/// </summary>
		static string ActiveTab(string lookup)
		{
			string html = Page(POST + "ZZEventArgs=RETRIEVE;LOOKUP&" + lookup);
			// Values are HTML-decoded from the markup and then URL-encoded again, so they are
			// posted back exactly as the page holds them.
			string panels = string.Join("&", Regex.Matches(html, "name=\"(ZZPNL[^\"]*)\" value=\"([^\"]*)\"").Cast<Match>()
				.Select(m => m.Groups[1].Value + "=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(m.Groups[2].Value))));
			return Page(POST + "ZZEventArgs=RETRIEVE;ACTIVETAB&Txt_ZNCOMHDM_COMBO_CODE=A1&" + panels);
		}
	}
}
