using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the example's scene anew and plays commands in it as a user types them, ';' for a new line.
static class Host {
	public static void Build (string commands = "") {
		Scene.Build();
		Do(commands);
	}
	public static void Do (string commands) => Scene.Play(new StringReader(commands.Replace(';', '\n')));
	public static GameObject Get (string name) => Scene.Find(name);
	public static T Get<T> (string name) where T : class => Scene.Find(name).GetComponent<T>();
	public static Transform Car => Get("Car").transform;
	public static Rigidbody Body => Get<Rigidbody>("Car");
}
