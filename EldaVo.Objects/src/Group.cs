/*
 * Models a group as a reference keyed by a Guid, exposing the base Id and Name as GroupId and
 * GroupName and comparing groups by Id.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using EldaVo.Objects;
using EldaVo.ObjectModel;
using EldaVo.Utils;

namespace EldaVo.Objects {
	[Serializable()]
	public class Group : BaseReference, IGroupReference {
		public Group(Guid groupId, String groupName)
			: base(new ItemKey(groupId), groupName) {
		}

		public Group()
			: base() {
		}

		protected Group(SerializationInfo info, StreamingContext context)
			: base(info, context) {
		}

		public Guid GroupId {
			get { return (Guid)Id; }
		}

		public String GroupName {
			get { return this.Name; }
		}

		public bool Equals(IGroupReference other) {
			// The same-instance shortcut runs before the null check, since a null other can never
			// match this and simply falls through.
			if (this == (other as IObjectReference)) return true;
			if (other == null) return false;
			return Id == other.Id;
		}

		public override String ToString() {
			return GroupName;
		}
	}
}
