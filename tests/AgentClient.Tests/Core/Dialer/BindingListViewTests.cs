namespace AgentClient.Tests.Core.Dialer
{
    using System.ComponentModel;
    using System.Linq;
    using AgentClient.Core.BindingListView;
    using Xunit;

    public class BindingListViewTests
    {
        public class Option
        {
            public Option(string value, int key)
            {
                Value = value;
                Key = key;
            }

            public string Value { get; }

            public int Key { get; }
        }

        private static string[] Values(BindingListView<Option> view)
        {
            return view.Cast<ObjectView<Option>>().Select(v => v.Object.Value).ToArray();
        }

        [Fact]
        public void SortTextOrdersByEachPropertyInTurnAndFilterFollowsTheSource()
        {
            var source = new BindingList<Option> { new Option("b", 1), new Option("a", 2), new Option("c", 1) };
            var view = new BindingListView<Option>(source) { Sort = "Key DESC, Value" };
            Assert.Equal(new[] { "a", "b", "c" }, Values(view));

            view.ApplyFilter(o => o.Key == 1);
            Assert.Equal(new[] { "b", "c" }, Values(view));

            // A change of the source list shows in the view under the same filter and sort.
            source.Add(new Option("0", 1));
            Assert.Equal(new[] { "0", "b", "c" }, Values(view));

            view.RemoveFilter();
            Assert.Equal(4, view.Count);
            Assert.Equal("No Filter", view.Filter);
        }

        [Fact]
        public void BoundControlsReadTheItemsPropertiesThroughTheView()
        {
            var view = new BindingListView<Option>(new[] { new Option("x", 7) });
            PropertyDescriptor property = ((ITypedList)view).GetItemProperties(null).Find("Key", false);
            Assert.Equal(7, property.GetValue(view[0]));
            Assert.Equal(0, view.IndexOf(view[0].Object));
        }
    }
}
