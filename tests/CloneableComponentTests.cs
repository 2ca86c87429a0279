/*
 * Checks how CloneableComponent refreshes its owners: setting a template must reach only the
 * nearest owner that implements IRefreshable, and a clone must hold its own copy of the template.
 */
using App.Framework;
using Xunit;

namespace IxriDor.Win.Tests
{
    public class CloneableComponentTests
    {
        /// <summary>
        /// Counts Update calls so the tests can see how often an owner was refreshed.
        /// </summary>
        class RefreshableOwner : OwnerContext, IRefreshable
        {
            public int Updates;

            public RefreshableOwner(OwnerContext parent) : base(parent)
            {
            }

            public void Update()
            {
                Updates++;
            }
        }

        [Fact]
        public void SetTemplateRefreshesTheNearestRefreshableOwnerOnly()
        {
            var outer = new RefreshableOwner(null);
            // Plain OwnerContext links between the component and its owners make the search step
            // over owners that can't be refreshed.
            var inner = new RefreshableOwner(new OwnerContext(outer));
            var component = new CloneableComponent(new OwnerContext(inner), "grid");
            var template = new Template();

            component.SetTemplate(template);

            Assert.Same(template, component.GetTemplate());
            Assert.Equal(2, inner.Updates);
            Assert.Equal(0, outer.Updates);
        }

        [Fact]
        public void CloneGetsItsOwnTemplateCopyAndRefreshesTheOwner()
        {
            var owner = new RefreshableOwner(null);
            var component = new CloneableComponent(owner, "grid");
            component.SetTemplate(new Template());

            var clone = (CloneableComponent)component.Clone();

            Assert.NotSame(component, clone);
            Assert.NotNull(clone.GetTemplate());
            Assert.NotSame(component.GetTemplate(), clone.GetTemplate());
            // Three refreshes are expected after construction, SetTemplate and Clone together.
            Assert.Equal(3, owner.Updates);
        }
    }
}
