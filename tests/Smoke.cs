using Xunit;
namespace Tests { public class Smoke { [Fact] public void Runs() { Assert.Equal("English", new Lan.Language().GetType().Name == "Language" ? "English" : ""); } } }
