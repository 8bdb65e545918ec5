// Stand-in for namespaces the scripts only name in `using` lines.
namespace RSG { }
namespace TouchScript.Gestures.TransformGestures { }
namespace Assets.Brirozo { }
