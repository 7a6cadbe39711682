using Xunit;
using Lan;

namespace Tests
{
    // 006 Lan.Language: the language groups and the map from an English text to the selected language.
    public class LanTests
    {
        [Theory]
        [InlineData(1041, "MS P Gothic")]
        [InlineData(1036, "Arial  Regular")]
        public void LanguageSelectSetsTheGroupsTextsAndFont(int id, string font)
        {
            Language.LanguageSelect(1033, false);
            string english = Language.Text102;
            Assert.Equal(id, Language.LanguageSelect(id, false));
            Assert.Equal(font, Language.FontName);
            Assert.NotEqual(english, Language.Text102);
            Language.LanguageSelect(2057, false);
            Assert.Equal(english, Language.Text102);
        }

        [Fact]
        public void ALanguageWithoutItsOwnTextsGetsTheEnglishOnes()
        {
            Language.LanguageSelect(1033, false);
            string english = Language.Text102;
            Assert.Equal(1066, Language.LanguageSelect(1066, false));
            Assert.Equal(english, Language.Text102);
            Language.LanguageSelect(1033, false);
        }

        [Fact]
        public void AnEnglishTextMapsToTheSelectedLanguage()
        {
            Language.LanguageSelect(1033, false);
            string english = Language.Text102;
            Language.PathText();
            Language.LanguageSelect(1036, false);
            Assert.Equal(Language.Text102, Language.ReturnToolTipMultiLan(english));
            Assert.Equal(Language.Text102, Language.PathTextUI(english));
            Language.LanguageSelect(1033, false);
        }

        [Fact]
        public void AnUnknownTextGivesNothingOrItself()
        {
            Assert.Equal("", Language.ReturnToolTipMultiLan("no such text"));
            Assert.Equal("no such text", Language.PathTextUI("no such text"));
        }
    }
}
