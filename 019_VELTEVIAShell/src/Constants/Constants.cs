/*
 * Re-exposes the shared workspace, event topic, command and UI extension site constants under the
 * shell's own namespace, through empty subclasses.
 */
namespace VELTEVIA.Shell.Constants
{
	public class WorkspaceNames : VELTEVIA.Common.Constants.WorkspaceNames
	{
	}

	public class EventTopicNames : VELTEVIA.Common.Constants.EventTopicNames
	{
	}

	public class CommandNames : VELTEVIA.Common.Constants.CommandNames
	{
	}

	public class UIExtensionSiteNames : VELTEVIA.Common.Constants.UIExtensionSiteNames
	{
	}
}
