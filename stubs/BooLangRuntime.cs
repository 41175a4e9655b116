// Stand-in for Boo.Lang.Runtime, the runtime of the Boo language that NuGet doesn't serve: only the
// member that src/ScriptForDead.cs calls.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		/// <summary>Boo's ==: an int against null is false.</summary>
		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
	}
}
