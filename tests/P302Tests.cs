using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 012 P302 page. The page and its dialogs are WPF types, which do not load here; what runs is
    /// the page's XAML read as text.
    /// </summary>
    public class P302Tests
    {
        // Showing the page and ChangeLanguage run Lan.Language.SetText over it, which reads
        // Content.ToString() of every RadioButton and ListBoxItem with no null check: one without a
        // Content stops the page before the memory read.
        [Fact]
        public void Every_radio_button_and_list_item_of_the_page_has_a_Content()
        {
            XDocument page = StrixImpactTests.Xaml(Path.Combine("012_P302", "src", "P302.xaml"));
            var items = page.Descendants()
                .Where(e => e.Name.LocalName == "RadioButton" || e.Name.LocalName == "ListBoxItem").ToList();
            Assert.NotEmpty(items);
            foreach (XElement item in items)
            {
                bool hasContent = item.Attribute("Content") != null
                    || item.Nodes().Any(n => n is XText t ? t.Value.Trim() != ""
                        : n is XElement c && (!c.Name.LocalName.Contains('.') || c.Name.LocalName.EndsWith(".Content")));
                Assert.True(hasContent, StrixImpactTests.Name(item) + " has no Content");
            }
        }
    }
}
