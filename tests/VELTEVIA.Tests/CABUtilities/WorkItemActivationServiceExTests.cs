/*
 * Checks that WorkItemActivationServiceEx keeps one active work item among siblings. Activating
 * budget deactivates register before budget's Activated fires. Deactivating budget then hands
 * activation back to register.
 */
using System.Collections.Generic;
using CABUtilities;
using Microsoft.Practices.CompositeUI;
using Xunit;

namespace VELTEVIA.Tests.CABUtilities
{
    public class WorkItemActivationServiceExTests
    {
        [Fact]
        public void ActivatingAnotherWorkItemDeactivatesThePreviousOneAndDeactivatingItReactivatesIt()
        {
            var root = new WorkItem();
            var service = new WorkItemActivationServiceEx();
            // The service is registered on the root, which the two child work items created below
            // share.
            root.Services.Add<IWorkItemActivationService>(service);
            var register = root.WorkItems.AddNew<WorkItem>();
            var budget = root.WorkItems.AddNew<WorkItem>();
            var events = new List<string>();
            register.Deactivated += (s, e) => events.Add("register deactivated");
            budget.Activated += (s, e) => events.Add("budget activated");

            register.Activate();
            budget.Activate();

            Assert.Equal(WorkItemStatus.Inactive, register.Status);
            Assert.Equal(WorkItemStatus.Active, budget.Status);
            Assert.Same(budget, service.ActiveWorkItem);
            // Order matters: register's Deactivated is raised before budget's Activated.
            Assert.Equal(new[] { "register deactivated", "budget activated" }, events);

            budget.Deactivate();

            Assert.Equal(WorkItemStatus.Active, register.Status);
            Assert.Same(register, service.ActiveWorkItem);
        }
    }
}
