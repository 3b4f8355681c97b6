// Stand-in for Unity Test Tools' IntegrationTest: records assertions and passes so a run can read the outcome.
using System.Collections.Generic;

public static class IntegrationTest
{
    public static readonly List<string> failures = new List<string>();
    public static int passes;
    public static void Assert(bool condition) => Assert(condition, "assertion failed");
    public static void Assert(bool condition, string message) { if (!condition) { failures.Add(message); UnityEngine.Debug.Log("IntegrationTest: FAIL " + message); } }
    public static void Pass() { passes++; UnityEngine.Debug.Log("IntegrationTest: PASS"); }
    public static void Fail(string message) => Assert(false, message);
}
