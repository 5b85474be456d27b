/*
 * Keeps one process-wide current user and current group, reached through Instance. Setting the
 * group first raises a vetoable Changing event. Only if nobody vetoes does it store the value and
 * raise Changed, all while the setter holds the instance lock, so handlers run synchronously
 * inside that lock.
 */
namespace EldaVo.Objects
{
	using System;
	using EldaVo.Utils.Events;

	public class UserContext
	{
		private IUserReference currentUser;
		private IGroupReference currentGroupContext;

		private static readonly UserContext instance = new UserContext();

		public static UserContext Instance
		{
			get { return instance; }
		}

		private UserContext() {}

		public IUserReference CurrentUser
		{
			get { return this.currentUser; }
			set 
			{
				// Writes take the instance lock, but reads don't.
				lock(this)
				{
		  		this.currentUser = value;
				}
			}
		}

		public IGroupReference CurrentGroupContext
		{
			get { return this.currentGroupContext; }
			set 
			{
				lock (this)
				{
					// Notifies only on a real change: a new group with the same Id as the current
					// one is ignored, while any change to or from null goes through.
					if (currentGroupContext == null || value == null || value.Id != currentGroupContext.Id)
					{
						// Veto if anyone complains
						if (this.OnCurrentGroupContextChanging(value))
						{
							this.currentGroupContext = value;
							this.OnCurrentGroupContextChanged(value);
						}
					}
				}
			}
		}

		public EventHandler<VetoableEventArgs<IGroupReference>> GroupContextChanging;
		public EventHandler<PropertyChangedEventArgs<IGroupReference>> GroupContextChanged;

		private bool OnCurrentGroupContextChanging(IGroupReference value)
		{
			bool result = true;
			EventHandler<VetoableEventArgs<IGroupReference>> handler = this.GroupContextChanging;
			if (handler != null)
			{
				var arg = new VetoableEventArgs<IGroupReference>(value);
				handler(this, arg);
				// Every handler in the chain gets the same argument object, so a veto from any one
				// of them cancels the change.
				result = (arg.Vetoed == false);
			}

			return result;
		}

		private void OnCurrentGroupContextChanged(IGroupReference value)
		{
			EventHandler<PropertyChangedEventArgs<IGroupReference>> handler = this.GroupContextChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs<IGroupReference>(value));
			}
		}
	}
}
