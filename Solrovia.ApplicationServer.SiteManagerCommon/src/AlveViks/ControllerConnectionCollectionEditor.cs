/*
 * Collection editor for a controller's connections that creates ControllerConnection items, sets
 * its help page and localized title, and on removal deletes the item from the edited Controller's
 * ControllerConnections.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.Design;

using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	internal class ControllerConnectionCollectionEditor : CollectionEditorBase
	{
		public ControllerConnectionCollectionEditor(Type type)
			: base(true, type)
		{
		    HelpString = "ViewingControllerConnections.htm";

            Title = Solrovia.ResourceManagement.ResourceManager.GetString("Controller_Display_Connections");
            HideAddRemoveUpdDown = true;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"),]
		protected override void DestroyInstance(object instance)
		{
			// Context.Instance is cast to Controller; a failed cast or removal is logged rather
			// than thrown, so the error does not propagate out of the editor.
			try
			{
				((Controller)Context.Instance).ControllerConnections.Remove((ControllerConnection)instance);
			}
			catch(Exception e)
			{
				log.Error("Exception destroying instance.", e);
			}
		}

		protected override Type CreateCollectionItemType()
		{
			return typeof(ControllerConnection);
		}

		private static readonly Solrovia.Diagnostics.SolroviaLogger log = Solrovia.Diagnostics.SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, null);
	}
}
