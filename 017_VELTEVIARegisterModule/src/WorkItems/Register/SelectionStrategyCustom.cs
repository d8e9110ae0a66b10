using Infragistics.Win;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    /// <summary>
    /// The register's selection strategy: it forwards a mouse-down to the extended strategy and
    /// is the place to change how the grid's rows react to a click (see
    /// RegisterView.GetSelectionStrategy).
    /// </summary>
    internal class SelectionStrategyCustom : SelectionStrategyExtended
    {
        internal SelectionStrategyCustom(ISelectionManager manager) : base(manager)
        {
        }

        public override bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo msginfo)
        {
            return base.OnMouseDown(item, ref msginfo);
        }
    }
}
