/*
 * Keeps one instance per type argument; the nested class's static constructor creates it the first
 * time UniqueInstance is read.
 */
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace
namespace Dalmemex.Libraries.ObjTools {
    [ClassInterface(ClassInterfaceType.None)]
	public class Singleton<T> where T : class, new() {

		public static T UniqueInstance {
			get { return SingletonCreator.instance; }
		}

		public class SingletonCreator {
			internal static readonly T instance;

			static SingletonCreator() {
				instance = new T();
			}
		}
	}
}
