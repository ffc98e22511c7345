/*
 * Delegate for reporting achievement progress, with a bool result callback.
 */
using System;

namespace GooglePlayGames
{
	internal delegate void ReportProgress(string achievementId, double progress, Action<bool> callback);
}
