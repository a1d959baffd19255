using Xunit;

namespace UID02605A.Tests
{
	public class SmokeTests : Fixture
	{
		[Fact]
		public void Smoke()
		{
			Rows("A1:Alpha", "B2:Beta");
			string html = Page("");
			System.Console.WriteLine(html);
			Assert.Contains("Alpha", html);
		}
	}
}
