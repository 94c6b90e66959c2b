/*
 * Collects message strings together with a success flag that starts true and turns false only
 * through addAndFail or by merging a failed list; IntResult starts at -1.
 */
using System.Collections.Generic;

namespace SnapPlus.Models {

	public class NotificationList {
		#region members
		public int IntResult { get; set; }//used as return value in pascal code
		public bool ResultOK { get; set; }
		public List<string> Notifications { get; set; }
		#endregion
		#region methods
		public NotificationList() {
			IntResult = -1;//default is not executed
			ResultOK = true;
			Notifications = new List<string>();
		}

		/// <summary>
		/// A public GetEnumerator lets foreach walk the messages directly, which
		/// add(NotificationList) relies on.
		/// </summary>
		public IEnumerator<string> GetEnumerator() {
			return Notifications.GetEnumerator();
		}

		public void addAndFail(string notification){
			ResultOK = false;
			Notifications.Add(notification);
		}

		public void add(string notification) {
			Notifications.Add(notification);
		}
		public void add(NotificationList notifications) {
			if(notifications.ResultOK == false) {
				ResultOK = false;
			}
			foreach(string note in notifications) {
				Notifications.Add(note);
			}
		}

		/// <summary>
		/// Empties the messages only; ResultOK and IntResult keep their values.
		/// </summary>
		public void clear() {
			Notifications.Clear();
		}

		public bool hasNotifications() {
			return Notifications.Count > 0;
		}
		#endregion
	}
}
