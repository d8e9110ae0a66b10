/*
 * Checks PropertyChangedNotifier through a small holder class: an assignment that changes a value
 * raises PropertyChanged once with the old value and the property name, and an equal value raises
 * nothing. While the event runs, its args are exposed through CurrentlyFiringPropertyChangedArgs,
 * which is cleared afterwards.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Pelberia.Utilities;
using Xunit;

namespace VELTEVIA.Tests.Utilities
{
    public class PropertyChangedNotifierTests
    {
        class Holder : PropertyChangedNotifier
        {
            string name;
            int count;

            public string Name
            {
                get { return name; }
                // No name is passed, so the notifier must find the calling property's name itself;
                // the first test checks it comes out as Name.
                set { AssignAndFireRef(ref name, value); }
            }

            public int Count
            {
                get { return count; }
                // The value-type variant is given the property name explicitly.
                set { AssignAndFireVal(ref count, value, "Count"); }
            }
        }

        [Fact]
        public void AssignRaisesTheChangeWithTheOldValueAndTheCallingPropertysName()
        {
            var holder = new Holder { Name = "before" };
            var raised = new List<PropertyChangedOldValueEventArgs>();
            holder.PropertyChanged += (s, e) =>
            {
                // Inside the handler the new value is already stored, and the args being raised
                // are the ones exposed.
                Assert.Same(e, ((INotifyExtraPropertyChangedDetails)holder).CurrentlyFiringPropertyChangedArgs);
                Assert.Equal("after", holder.Name);
                raised.Add((PropertyChangedOldValueEventArgs)e);
            };

            holder.Name = "after";

            var args = Assert.Single(raised);
            Assert.Equal("Name", args.PropertyName);
            Assert.Equal("before", args.OldValue);
            Assert.Null(((INotifyExtraPropertyChangedDetails)holder).CurrentlyFiringPropertyChangedArgs);
        }

        [Fact]
        public void AssigningAnEqualValueRaisesNothing()
        {
            var holder = new Holder { Name = "same", Count = 3 };
            int raised = 0;
            holder.PropertyChanged += (s, e) => raised++;

            holder.Name = "same";
            holder.Count = 3;
            holder.Count = 4;

            // Of the three assignments only 3 to 4 changes a value, so exactly one event is
            // raised.
            Assert.Equal(1, raised);
        }
    }
}
