/*
 * Keeps a history of activated work items with the newest last, and reports that newest item as
 * the active one. On activation, ChangeStatus appends the item and deactivates the previous top.
 * When the top item changes to another status, ChangeStatus pops it and activates the latest entry
 * that is not terminated.
 */
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;

namespace CABUtilities
{
  public  interface IWorkItemActivationServiceEx : IWorkItemActivationService   
  {
    // WorkItem
    WorkItem ActiveWorkItem { get; }
  }




  public class WorkItemActivationServiceEx  : IWorkItemActivationServiceEx
  {
    private object                              syncroot      = new object();
    
    /// <summary>
    /// The last node is the active work item, and the list is capped at 50 entries.
    /// </summary>
    LinkedList<WorkItem>                        activeWorkItems;

    public WorkItem ActiveWorkItem
    {
      get 
      {
        if (activeWorkItems.Count == 0)
          return null;

        return activeWorkItems.Last.Value;
      }
    }


    public WorkItemActivationServiceEx()
    {
      activeWorkItems = new LinkedList<WorkItem>();
    }



    public void ChangeStatus(WorkItem item)
    {
      lock(syncroot)
      {
        // ACTIVATE
        if (item.Status == WorkItemStatus.Active)
        {
          // Re-activating the item already on top adds no entry.
          if (item != ActiveWorkItem)
          {
            WorkItem current = ActiveWorkItem;
 
            // ADD ACTIVE ONE AT THE TOP
            activeWorkItems.AddLast(item);

            // TRIM BASED ON 50 LIMIT
            while (activeWorkItems.Count > 50)
              activeWorkItems.RemoveFirst();


            // SOME movement has appended
            if (current != null && current.Status != WorkItemStatus.Terminated)
              current.Deactivate();
            
            
          }
        }
        else if (item == ActiveWorkItem )
        {
          // REMOVE FROM CURRENT
          activeWorkItems.RemoveLast();

          // WortkItems are removed implicitly
          while (activeWorkItems.Count > 0)
          {
            // Terminated items are popped, so the loop ends at the first live item, which is
            // activated, or at an empty list.
            WorkItem active = activeWorkItems.Last.Value;
            if (active.Status != WorkItemStatus.Terminated)
            {
              active.Activate();
              break;
            }
            else
              activeWorkItems.RemoveLast();
          }
        }
      }
    }
  }
}
