// The save-data serializers write an object to a file and read it back.
using System;
using System.Collections.Generic;
using System.IO;
using SaveGameFree;
using SaveGameFree.Serializers;
using UnityEngine;
using Xunit;

public class SaveDataTests
{
	static string newPath()
	{
		// A new GUID name on each call keeps the theory cases and runs from sharing a file.
		return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sav");
	}

	// A new file each time: the first save must write the data.
	[Theory]
	[InlineData(typeof(BinarySerializer))]
	[InlineData(typeof(JsonSerializer))]
	public void SavedDataReadsBackEqual(Type serializerType)
	{
		// Activator needs each serializer to have a parameterless constructor.
		ISerializer serializer = (ISerializer)Activator.CreateInstance(serializerType);
		string path = newPath();
		try
		{
			// The object is written and then read back from the same path.
			serializer.Serialize(new DemoData { clickCount = 42, yourName = "Pinkie" }, path);
			DemoData data = serializer.Deserialize<DemoData>(path);
			Assert.Equal(42, data.clickCount);
			Assert.Equal("Pinkie", data.yourName);
		}
		finally
		{
			// The finally block deletes the file even when an assertion fails.
			File.Delete(path);
		}
	}

	[Theory]
	[InlineData(typeof(BinarySerializer))]
	[InlineData(typeof(JsonSerializer))]
	public void BadFileGivesDefaultAndIsLogged(Type serializerType)
	{
		ISerializer serializer = (ISerializer)Activator.CreateInstance(serializerType);
		string path = newPath();
		List<string> log = new List<string>();
		// The current output sink is kept and restored in the finally block, so later code still
		// prints where it did before.
		Action<string> output = Engine.output;
		Engine.output = log.Add;
		try
		{
			// Plain text is valid in neither format, so Deserialize must give null for the class
			// and write at least one log line.
			File.WriteAllText(path, "not a save file");
			Assert.Null(serializer.Deserialize<DemoData>(path));
			Assert.NotEmpty(log);
		}
		finally
		{
			Engine.output = output;
			File.Delete(path);
		}
	}
}
