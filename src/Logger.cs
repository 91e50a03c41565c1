/*
 * Routes the game's log calls to Unity's console at three levels: informational names go through
 * LogMessage into Debug.Log, while warning and error names call Debug.LogWarning or Debug.LogError
 * directly. Nothing is stored, filtered or counted, so every call writes one console entry with
 * its message as given.
 */
using UnityEngine;

// The game's log: every name that the scripts call writes through Debug.
public static class Logger
{
	public static void LogMessage(string message)
	{
		// Written as UnityEngine.Debug because this class declares its own Debug method, and a
		// bare Debug here would resolve to that method instead of Unity's class.
		UnityEngine.Debug.Log(message);
	}

	public static void LogWarning(string message) { UnityEngine.Debug.LogWarning(message); }
	public static void write(string message) { LogMessage(message); }
	public static void logentryfind(string message) { LogMessage(message); }
	public static void LogDebug(string message) { LogMessage(message); }
	public static void LogInfo(string message) { LogMessage(message); }
	public static void Log(string message) { LogMessage(message); }
	public static void logDeBug(string message) { LogMessage(message); }
	public static void logInfo(string message) { LogMessage(message); }
	public static void LogErrorGroup(string message) { UnityEngine.Debug.LogError(message); }
	public static void Error(string message) { UnityEngine.Debug.LogError(message); }
	public static void log(string message) { LogMessage(message); }
	public static void warning(string message) { UnityEngine.Debug.LogWarning(message); }
	public static void Warning(string message) { UnityEngine.Debug.LogWarning(message); }
	public static void Warn(string message) { UnityEngine.Debug.LogWarning(message); }
	public static void Debug(string message) { LogMessage(message); }
	public static void LogNote(string message) { LogMessage(message); }
	public static void ProtoNote(string message) { LogMessage(message); }
	public static void LogError(string message) { UnityEngine.Debug.LogError(message); }
	/// <summary>
	/// EnterCriticalSection only logs its message through LogMessage; it takes no lock.
	/// </summary>
	public static void EnterCriticalSection(string message) { LogMessage(message); }
	public static void DisplayLabel(string message) { LogMessage(message); }
	public static void Info(string message) { LogMessage(message); }
	/// <summary>
	/// These two methods also log through LogMessage at the plain level.
	/// </summary>
	public static void 告訴(string message) { LogMessage(message); }
	public static void 核武行動(string message) { LogMessage(message); }
}
