/*
 * Maps error categories and rule groups to localized display and description strings from the
 * CodeAnalysisSR resources.
 */
using System;

using Devart.DbForge.CodeAnalysis;
using Devart.Shell;
using Sr = Devart.DbForge.CodeAnalysisSR;


namespace Devart.DbForge.CodeAnalysis
{
	public static class CodeAnalysisExtensions
	{
		/// <summary>
		/// Создает текста для ErrorCategory
		/// </summary>
		/// <param name="value">Значение enum</param>
		/// <returns>Тектовое описание</returns>
		public static string GetDisplayText(this ErrorCategory value)
		{
			// Any ErrorCategory other than Error, Hint and Warning returns null instead of
			// throwing, so callers must accept a null caption.
			switch (value)
			{
				case ErrorCategory.Error:
					return Sr.EditRuleProfileDialog_Error;
				case ErrorCategory.Hint:
					return Sr.EditRuleProfileDialog_Hint;
				case ErrorCategory.Warning:
					return Sr.EditRuleProfileDialog_Warning;
				default:
					return null;
			}
		}

		/// <summary>
		/// Создает тектовое описание для CodeAnalysisRuleGroup
		/// </summary>
		/// <param name="value">Значение enum</param>
		/// <returns>Тектовое описание</returns>
		public static string GetDisplayText(this CodeAnalysisRuleGroup value)
		{
			// Unlike the ErrorCategory overload, any group other than BestPractice, Performance
			// and Deprecated throws ArgumentException; a new group value needs a case here and in
			// GetDescriptionText.
			switch (value)
			{
				case CodeAnalysisRuleGroup.BestPractice:
					return Sr.EditRuleProfileDialog_BestPractice;
				case CodeAnalysisRuleGroup.Performance:
					return Sr.EditRuleProfileDialog_Performance;
				case CodeAnalysisRuleGroup.Deprecated:
					return Sr.EditRuleProfileDialog_Deprecated;
				default:
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// Создает описание для CodeAnalysisRuleGroup
		/// </summary>
		/// <param name="value">Значение enum</param>
		/// <returns>Описание</returns>
		public static string GetDescriptionText(this CodeAnalysisRuleGroup value)
		{
			// Covers the same three groups as GetDisplayText and throws the same way for any other
			// value.
			switch (value)
			{
				case CodeAnalysisRuleGroup.BestPractice:
					return Sr.EditRuleProfileDialog_BestPracticeDescription;
				case CodeAnalysisRuleGroup.Performance:
					return Sr.EditRuleProfileDialog_PerformanceDescription;
				case CodeAnalysisRuleGroup.Deprecated:
					return Sr.EditRuleProfileDialog_DeprecatedDescription;
				default:
					throw new ArgumentException();
			}
		}
	}
}
