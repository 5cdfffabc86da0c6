/*
 * Extension helpers that read a custom attribute of type T from a Type, a member, a parameter or
 * any other object.
 */
using System;
using System.Linq;
using System.Reflection;

	public static class TypeHelper {
		/// <summary>
		/// Returns null when the type lacks the attribute.
		/// </summary>
		public static T Attribute<T>(this Type tp) where T : System.Attribute {
			return System.Attribute.GetCustomAttribute(tp, typeof(T)) as T;
		}

		/// <summary>
		/// Never returns null: if no attribute is found, a fresh new T() comes back. Members and
		/// parameters use their own non-inherited attributes; other objects use those of their
		/// runtime type.
		/// </summary>
		public static T Attribute<T> (this object o) where T : System.Attribute, new() {
			if (o is MemberInfo) {
				T attr = (o as MemberInfo).GetCustomAttributes (typeof(T), false).FirstOrDefault () as T;
				if (attr == null)
					attr = new T();
				return attr;
			} else if (o is ParameterInfo) {
				T attr = (o as ParameterInfo).GetCustomAttributes (typeof(T), false).FirstOrDefault () as T;
				if (attr == null)
					attr = new T();
				return attr;
			} else {
				T attr = o.GetType().Attribute<T>();
				if (attr == null)
					attr = new T();
				return attr;
			}
		}
	}
