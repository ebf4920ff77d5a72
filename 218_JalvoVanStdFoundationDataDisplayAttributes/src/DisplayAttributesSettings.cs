using System;
using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Foundation.Data.DisplayAttributes
{
	/// <summary>Where the attributes are shown.</summary>
	public enum Context
	{
		UserInterface,
		SingleObjectRsAttribute
	}

	/// <summary>Whether a control shows the classes' own display attributes or ones given to it.</summary>
	[Serializable]
	public enum DisplayAttributesMode
	{
		Normal,
		Custom
	}

	/// <summary>A display attribute: the class attribute shown.</summary>
	public interface IDisplayAttribute
	{
		string Name { get; }
		string ExternalName { get; }
	}

	/// <summary>The display attributes of a class in their order.</summary>
	public interface IDisplayAttributes
	{
		int Count { get; }
		IDisplayAttribute this[int index] { get; }
	}

	/// <summary>
	/// The display attributes of a class in a context: the attributes of the class that the user
	/// sees, i.e. all but the service attributes, in the class's order.
	/// </summary>
	public class DisplayAttributesSettings
	{
		private DisplayAttributes attributes = new DisplayAttributes();

		private DisplayAttributesSettings()
		{
		}

		public static DisplayAttributesSettings GetDisplayAttributesSettings(ISmSession session, short classId, Context context)
		{
			ISmClass smClass = session.MetaInfo.get_SmClass(classId);
			if (smClass == null)
			{
				throw new ArgumentException("No class of id " + classId + ".", "classId");
			}
			DisplayAttributesSettings settings = new DisplayAttributesSettings();
			for (int i = 0; i < smClass.Attributes.Count; i++)
			{
				ISmClassAttribute attribute = smClass.Attributes[i];
				if (!attribute.Service)
				{
					settings.attributes.Add(attribute);
				}
			}
			return settings;
		}

		public IDisplayAttributes Attributes
		{
			get { return attributes; }
		}

		private class DisplayAttributes : IDisplayAttributes
		{
			private ArrayList list = new ArrayList();

			public int Count { get { return list.Count; } }
			public IDisplayAttribute this[int index] { get { return (IDisplayAttribute)list[index]; } }

			public void Add(ISmClassAttribute attribute)
			{
				list.Add(new DisplayAttribute(attribute));
			}
		}

		private class DisplayAttribute : IDisplayAttribute
		{
			private ISmClassAttribute attribute;

			public DisplayAttribute(ISmClassAttribute attribute)
			{
				this.attribute = attribute;
			}

			public string Name { get { return attribute.Name; } }
			public string ExternalName { get { return attribute.ExternalName; } }
		}
	}
}
