// A stand-in for the Unity editor, not Unity. An empty namespace does not reach a referencing
// assembly, so src/Program.csproj compiles this file too, for Collisions.cs's using.
namespace UnityEditor.Callbacks { }
