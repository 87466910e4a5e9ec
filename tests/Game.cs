using System;
using System.IO;
using System.Reflection.Emit;
using Xunit;

// Data is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {
	/// <summary>A new player's first start: nothing saved, and the example's scene built.</summary>
	public static Scene Start() {
		File.Delete("PlayerPrefs.txt");
		return Restart();
	}

	/// <summary>
	/// The program's next start: Data's static constructor runs again and reads back what was saved.
	/// Reflection won't run a type initializer twice, so a call to it is emitted.
	/// </summary>
	public static Scene Restart() {
		DynamicMethod start = new DynamicMethod("StartData", null, Type.EmptyTypes, typeof(Data).Module, true);
		ILGenerator il = start.GetILGenerator();
		il.Emit(OpCodes.Call, typeof(Data).TypeInitializer);
		il.Emit(OpCodes.Ret);
		start.Invoke(null, null);
		return new Scene();
	}
}
