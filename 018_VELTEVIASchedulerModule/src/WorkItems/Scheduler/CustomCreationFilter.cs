/*
 * Lets Infragistics grid header elements be created normally, then looks up each header's text and
 * sort-indicator child elements, returning early when one is absent.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace VELTEVIA.SchedulerModule.WorkItems.Scheduler
{
    class CustomCreationFilter : IUIElementCreationFilter
    {
        #region IUIElementCreationFilter Members

        public void AfterCreateChildElements(UIElement parent)
        {
			if (parent is HeaderUIElement)
			{
				TextUIElement textUIElement = (TextUIElement)parent.GetDescendant(typeof(TextUIElement));
				if ( textUIElement == null )
					return;
				SortIndicatorUIElement sortIndUIElement = (SortIndicatorUIElement)parent.GetDescendant(typeof(SortIndicatorUIElement));
				if (sortIndUIElement == null)
					return;
			}

        }

        public bool BeforeCreateChildElements(UIElement parent)
        {
            // Returning false lets the grid build the default child elements first.
            return false;
        }

        #endregion
    }
}
