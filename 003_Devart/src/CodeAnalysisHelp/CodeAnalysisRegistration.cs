using System.Collections;
using System.Collections.Generic;

using Devart.DbForge.CodeAnalysis;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Common.OptionGroup.Profiles;


namespace CodeAnalysisHelp
{
	internal sealed class CodeAnalysisRegistration
	{
		private CodeAnalysisRegistration()
		{
		}

		#region Ключи
		/// <summary>
		/// Диалог опций
		/// </summary>
		public static readonly string ProfilesOptionsKeyword = "Devart.DbForge.CodeAnalysis.Options.Profiles";

		/// <summary>
		/// Диалог редактирования профиля опций
		/// </summary>
		public static readonly string EditProfileOptionsKeyword = "Devart.DbForge.CodeAnalysis.Options.EditProfile";

		/// <summary>
		/// Диалог создания профиля опций
		/// </summary>
		public static readonly string NewProfileOptionsKeyword = "Devart.DbForge.CodeAnalysis.Options.NewProfile";
		#endregion

		/// <summary>
		/// Настроить соответствие идентификационных строк справочной системы и индексов в CHM-файле.
		/// </summary>
		internal static void SetupKeywordMap()
		{
			// The help keyword maps are built only when the shell reports IdeType.Vs2010; other
			// shells skip them.
			if (ServiceManager.Shell.IdeType != IdeType.Vs2010)
				return;

			// Индексы ключей, нужные диалогу опций и его закладке Code Analysis в качестве контекста справки.
			var hashtable = new Hashtable
				{
					{ProfilesOptionsKeyword, 166}, 
					{EditProfileOptionsKeyword, 395},
					{NewProfileOptionsKeyword, 320}
				};

			// The numbers are help-file indexes for the options dialog and its profile pages,
			// keyed by the help keywords above.
			CommonHelpKeywords.AddKeywordTable(hashtable);

			//setup keywords for web help
			SetupWebKeywordMap();
		}

		/// <summary>
		/// Настроить соответствие ключей справки и разделов веб-справки.
		/// </summary>
		private static void SetupWebKeywordMap()
		{
			CommonHelpKeywords.AddWebKeywordTable(new Dictionary<string, string>()
			                                      	{
			                                      		{ProfilesOptionsKeyword, "Profiles_Code_Analysis_Options_Dialog_Box"},
														{EditProfileOptionsKeyword, "Edit_Profile_Code_Analysis_Options_Dialog_Box"},
														{NewProfileOptionsKeyword, "New_Profile_Code_Analysis_Options_Dialog_Box"},
													});
		}

		/// <summary>
		/// Настроить контекст помощи у правил анализа кода. Соотнести ключ каждого правила со справкой.
		/// </summary>
		/// <param name="container">Указывает родительский IOC-контейнер.</param>
		internal static void Register(IIocContainer container)
		{
            if (ServiceManager.Shell.IdeType != IdeType.Vs2010)
                return;
            
            // Обновить соответствие "контекст справки" -> "индекс в CHM-файле" из правил. 
            var keywordTable = new Hashtable();
            var webKeywords = new Dictionary<string, string>();

            var profile = container.Resolve<CodeAnalysisProfile>();
            profile.SetDefaults();
			profile.EnumRules(delegate(CodeAnalysisRule rule, OptionInfo optionInfo)
			{
				if (rule != null)
				{
					var keyword = rule.Keyword;
					if (!string.IsNullOrEmpty(keyword))
					{
						// Hashtable.Add and Dictionary.Add throw on a repeated key, so two rules
						// sharing a keyword would stop registration; rules with no keyword are
						// skipped.
						keywordTable.Add(key: keyword, value: rule.HelpIndex);
						webKeywords.Add(keyword, rule.Id);
					}
				}
				// Returning true keeps the enumeration going through every rule.
				return true;
			});
			CommonHelpKeywords.AddKeywordTable(keywordTable);
			CommonHelpKeywords.AddWebKeywordTable(webKeywords);
		}

		/// <summary>
		/// Получить ключ из правила / Опции
		/// </summary>
		internal static string GetRuleKeyword(ICodeAnalysisRule page)
		{
			var rule = page as CodeAnalysisRule;
			// Rules that are not CodeAnalysisRule have no keyword and give null.
			if (rule == null)
				return null;
			return rule.Keyword;
		}

		/// <summary>
		/// Вызвать справочку для правила / опции
		/// </summary>
		internal static void ShowRuleHelp(ICodeAnalysisRule rule)
		{
			var keyword = GetRuleKeyword(rule);
			// Help opens only for rules that have a keyword; otherwise nothing happens.
			if (!string.IsNullOrEmpty(keyword))
				ServiceManager.Help.ShowHelpFromF1Keyword(keyword);
		}


		/// <summary>
		/// Получить справку в Интернете для правила / опции
		/// </summary>
		internal static string GetRuleHelpUrl(ICodeAnalysisRule page)
		{
			var keyword = GetRuleKeyword(page);
			return ServiceManager.Help.GetUrlFromKeyword(keyword);
		}
	}




}
