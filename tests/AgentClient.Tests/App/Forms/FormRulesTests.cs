namespace AgentClient.Tests.App.Forms
{
    using System.Collections.Generic;
    using System.Drawing;
    using AgentClient.App.Forms;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.ViewProfiles;
    using Xunit;

    public class FormRulesTests
    {
        [Fact]
        public void FrozenWindowCannotBeClosedOrDropped()
        {
            using (var content = new DockingDockContent())
            {
                content.Frozen = true;
                Assert.False(content.CloseButton);
                Assert.False(content.AllowDrop);

                content.Frozen = false;
                Assert.True(content.CloseButton);
                Assert.True(content.AllowDrop);
            }
        }

        [Fact]
        public void TextModuleTooltipIsCappedAt250Characters()
        {
            Assert.Equal(250, new ListBoxTextModule("t", new string('x', 600)).Tooltip.Length);
            Assert.Equal(string.Empty, new ListBoxTextModule("t", null).Tooltip);
            Assert.Equal("t", new ListBoxTextModule("t", "body").ToString());
        }

        [Fact]
        public void ContactHistorySettingsRaiseTheirEventsWhenSet()
        {
            using (var settings = new FormContactHistorySettings())
            {
                var grouped = new List<bool>();
                var lastContacts = new List<bool>();
                settings.GroupTimeScalesChanged += (s, e) => grouped.Add(e.BoolValue);
                settings.ExpandLastContactsChanged += (s, e) => lastContacts.Add(e.BoolValue);

                settings.GroupInTimeline = true;
                settings.LastContactExpand = true;
                settings.LastContactExpand = false;

                Assert.Equal(new[] { true }, grouped);
                Assert.Equal(new[] { true, false }, lastContacts);
                Assert.True(settings.GroupInTimeline);
            }
        }

        [Fact]
        public void WindowBoundsComeBackFromTheViewProfileCache()
        {
            using (var content = new DockingDockContent())
            using (var restored = new DockingDockContent())
            {
                content.Bounds = new Rectangle(40, 30, 500, 300);
                var stored = new CacheForm(content.GetCacheForm().GetCache());

                restored.Show(stored);

                Assert.Equal(new Rectangle(40, 30, 500, 300), restored.Bounds);
            }
        }
    }
}
