using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Devart.DbForge.MySql
{
	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	internal class MySqlRes
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("Devart.DbForge.MySql.MySqlRes", typeof(MySqlRes).Assembly);
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string MySqlConnectForm_btCancel_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlConnectForm_btCancel_Text", resourceCulture);
			}
		}

		internal static string MySqlConnectForm_btConnect_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlConnectForm_btConnect_Text", resourceCulture);
			}
		}

		internal static string MySqlConnectForm_this_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlConnectForm_this_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_btPasswordAuthentication_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_btPasswordAuthentication_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_btPublicKeyAuthentication_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_btPublicKeyAuthentication_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_btUseSSH_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_btUseSSH_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_btUseSSL_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_btUseSSL_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkCompress_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkCompress_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkEmbedded_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkEmbedded_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkKeepAliveHTTP_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkKeepAliveHTTP_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkKeepConnectionAlive_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkKeepConnectionAlive_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkKeyboardInteractive_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkKeyboardInteractive_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkSaveHttpPassword_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkSaveHttpPassword_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkSavePassword_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkSavePassword_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkSaveProxyPassword_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkSaveProxyPassword_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkSaveSecurePassphrase_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkSaveSecurePassphrase_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkSaveSecurePassword_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkSaveSecurePassword_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkShowAllDatabases_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkShowAllDatabases_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkUseBase64_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkUseBase64_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkUseCredentials_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkUseCredentials_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkUseHttp_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkUseHttp_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkUseIniFile_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkUseIniFile_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkUseProxy_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkUseProxy_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkUseSecure_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkUseSecure_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_chkUseServerEncoding_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_chkUseServerEncoding_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_DirectoryNotFound
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_DirectoryNotFound", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbAuthority_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbAuthority_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbBaseDir_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbBaseDir_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbCaption_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbCaption_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbCipher_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbCipher_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbClientCert_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbClientCert_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbConnectionName_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbConnectionName_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbConnectSeconds_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbConnectSeconds_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbConnectTimeout_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbConnectTimeout_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbDatabase_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbDatabase_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbDataDir_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbDataDir_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbEncoding_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbEncoding_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbExecSeconds_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbExecSeconds_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbExecTimeout_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbExecTimeout_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbHost_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbHost_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbHostSSH_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbHostSSH_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbHttpPassword_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbHttpPassword_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbHttpUser_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbHttpUser_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbKey_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbKey_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbPassphraseSSH_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbPassphraseSSH_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbPassword_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbPassword_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbPasswordSSH_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbPasswordSSH_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbPingSeconds_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbPingSeconds_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbPingTimeout_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbPingTimeout_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbPort_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbPort_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbPortSSH_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbPortSSH_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbPrivateKey_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbPrivateKey_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbProxyHost_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbProxyHost_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbProxyPassword_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbProxyPassword_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbProxyPort_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbProxyPort_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbProxyUser_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbProxyUser_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbUrl_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbUrl_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbUser_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbUser_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_lbUserSSH_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_lbUserSSH_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_tpAdvanced_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_tpAdvanced_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_tpAdvanced_Tooltip
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_tpAdvanced_Tooltip", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_tpEmbedded_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_tpEmbedded_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_tpEmbedded_Tooltip
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_tpEmbedded_Tooltip", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_tpGeneral_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_tpGeneral_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_tpGeneral_Tooltip
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_tpGeneral_Tooltip", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_tpHttp_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_tpHttp_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_tpSecure_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_tpSecure_Text", resourceCulture);
			}
		}

		internal static string MySqlDataConnectionEditor_tpSecure_Tooltip
		{
			get
			{
				return ResourceManager.GetString("MySqlDataConnectionEditor_tpSecure_Tooltip", resourceCulture);
			}
		}

		internal static string MySqlDebugDialog_btCancel_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDebugDialog_btCancel_Text", resourceCulture);
			}
		}

		internal static string MySqlDebugDialog_btDebug_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDebugDialog_btDebug_Text", resourceCulture);
			}
		}

		internal static string MySqlDebugDialog_this_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDebugDialog_this_Text", resourceCulture);
			}
		}

		internal static string MySqlDebugDialog_waitControl_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlDebugDialog_waitControl_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_btCancel_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_btCancel_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_btOk_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_btOk_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_chkDes_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_chkDes_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_chkHosts_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_chkHosts_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_chkLogs_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_chkLogs_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_chkNoBinaryLog_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_chkNoBinaryLog_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_chkPrivileges_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_chkPrivileges_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_chkQueryCache_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_chkQueryCache_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_chkStatus_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_chkStatus_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_chkTables_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_chkTables_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_chkTablesWithRead_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_chkTablesWithRead_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_chkUserResources_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_chkUserResources_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_lbObjectsToFlush_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_lbObjectsToFlush_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_lbUnlock_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_lbUnlock_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_this_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_this_Text", resourceCulture);
			}
		}

		internal static string MySqlFlushDialog_waitControl_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlFlushDialog_waitControl_Text", resourceCulture);
			}
		}

		internal static string MySqlHealthControl_btExport_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlHealthControl_btExport_Hint", resourceCulture);
			}
		}

		internal static string MySqlHealthControl_btGroupByCategory_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlHealthControl_btGroupByCategory_Hint", resourceCulture);
			}
		}

		internal static string MySqlHealthControl_btRefresh_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlHealthControl_btRefresh_Hint", resourceCulture);
			}
		}

		internal static string MySqlHealthControl_btStatus_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlHealthControl_btStatus_Caption", resourceCulture);
			}
		}

		internal static string MySqlHealthControl_btSystem_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlHealthControl_btSystem_Caption", resourceCulture);
			}
		}

		internal static string MySqlProfilerOptionsControl_chkNoQueryCache_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProfilerOptionsControl_chkNoQueryCache_Text", resourceCulture);
			}
		}

		internal static string MySqlProfilerResultControl_bandDuration_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlProfilerResultControl_bandDuration_Caption", resourceCulture);
			}
		}

		internal static string MySqlProfilerResultControl_bandPercentage_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlProfilerResultControl_bandPercentage_Caption", resourceCulture);
			}
		}

		internal static string MySqlProfilerResultControl_bandState_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlProfilerResultControl_bandState_Caption", resourceCulture);
			}
		}

		internal static string MySqlProfilerResultControl_gcDuration_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlProfilerResultControl_gcDuration_Caption", resourceCulture);
			}
		}

		internal static string MySqlProfilerResultControl_gcPercentage_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlProfilerResultControl_gcPercentage_Caption", resourceCulture);
			}
		}

		internal static string MySqlProfilerResultControl_gcState_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlProfilerResultControl_gcState_Caption", resourceCulture);
			}
		}

		internal static string MySqlProjectBuildProperyPage_lbDelimiter_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectBuildProperyPage_lbDelimiter_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_btImportSettings_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_btImportSettings_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_chkIgnoreDefiner_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_chkIgnoreDefiner_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_chkNamesToLowerCase_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_chkNamesToLowerCase_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_chkRecreateDatabase_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_chkRecreateDatabase_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_lbConnection_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_lbConnection_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_lbDatabaseCollation_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_lbDatabaseCollation_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_lbDatabaseName_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_lbDatabaseName_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_lbDefiner_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_lbDefiner_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_lbServerVersion_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_lbServerVersion_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_lbStorageEngine_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_lbStorageEngine_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_lbWarning_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_lbWarning_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_rbKeepOriginal_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_rbKeepOriginal_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_rbRemoveDefinerClause_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_rbRemoveDefinerClause_Text", resourceCulture);
			}
		}

		internal static string MySqlProjectDatabasePropertyPage_rbReplaceWith_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlProjectDatabasePropertyPage_rbReplaceWith_Text", resourceCulture);
			}
		}

		internal static string MySqlSecurityManager_btGroupByHost_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlSecurityManager_btGroupByHost_Caption", resourceCulture);
			}
		}

		internal static string MySqlSecurityManager_btGroupByHost_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlSecurityManager_btGroupByHost_Hint", resourceCulture);
			}
		}

		internal static string MySqlServiceAssociationDialog_this_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceAssociationDialog_this_Text", resourceCulture);
			}
		}

		internal static string MySqlServiceDialog_btCancel_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceDialog_btCancel_Text", resourceCulture);
			}
		}

		internal static string MySqlServiceDialog_btHelp_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceDialog_btHelp_Text", resourceCulture);
			}
		}

		internal static string MySqlServiceFindDialog_btGetServices_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceFindDialog_btGetServices_Text", resourceCulture);
			}
		}

		internal static string MySqlServiceFindDialog_btOk_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceFindDialog_btOk_Text", resourceCulture);
			}
		}

		internal static string MySqlServiceFindDialog_chkShowAll_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceFindDialog_chkShowAll_Text", resourceCulture);
			}
		}

		internal static string MySqlServiceFindDialog_lbHost_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceFindDialog_lbHost_Text", resourceCulture);
			}
		}

		internal static string MySqlServiceFindDialog_lbServices_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceFindDialog_lbServices_Text", resourceCulture);
			}
		}

		internal static string MySqlServiceFindDialog_this_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceFindDialog_this_Text", resourceCulture);
			}
		}

		internal static string MySqlServiceManagerControl_btAdd_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceManagerControl_btAdd_Hint", resourceCulture);
			}
		}

		internal static string MySqlServiceManagerControl_btAssociations_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceManagerControl_btAssociations_Hint", resourceCulture);
			}
		}

		internal static string MySqlServiceManagerControl_btRefresh_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceManagerControl_btRefresh_Hint", resourceCulture);
			}
		}

		internal static string MySqlServiceManagerControl_btRestart_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceManagerControl_btRestart_Hint", resourceCulture);
			}
		}

		internal static string MySqlServiceManagerControl_btStart_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceManagerControl_btStart_Hint", resourceCulture);
			}
		}

		internal static string MySqlServiceManagerControl_btStop_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceManagerControl_btStop_Hint", resourceCulture);
			}
		}

		internal static string MySqlServiceManagerControl_toolBar_Text
		{
			get
			{
				return ResourceManager.GetString("MySqlServiceManagerControl_toolBar_Text", resourceCulture);
			}
		}

		internal static string MySqlSessionManager_btKillQuery_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlSessionManager_btKillQuery_Caption", resourceCulture);
			}
		}

		internal static string MySqlSessionManager_btKillQuery_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlSessionManager_btKillQuery_Hint", resourceCulture);
			}
		}

		internal static string MySqlSessionManager_miKillQuery_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlSessionManager_miKillQuery_Caption", resourceCulture);
			}
		}

		internal static string MySqlSessionManager_miKillQuery_Hint
		{
			get
			{
				return ResourceManager.GetString("MySqlSessionManager_miKillQuery_Hint", resourceCulture);
			}
		}

		internal static string MySqlVariablesControl_gcDescription_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlVariablesControl_gcDescription_Caption", resourceCulture);
			}
		}

		internal static string MySqlVariablesControl_gcIsEditable_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlVariablesControl_gcIsEditable_Caption", resourceCulture);
			}
		}

		internal static string MySqlVariablesControl_gcName_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlVariablesControl_gcName_Caption", resourceCulture);
			}
		}

		internal static string MySqlVariablesControl_gcType_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlVariablesControl_gcType_Caption", resourceCulture);
			}
		}

		internal static string MySqlVariablesControl_gcValue_Caption
		{
			get
			{
				return ResourceManager.GetString("MySqlVariablesControl_gcValue_Caption", resourceCulture);
			}
		}

		internal static string ProductTour_btClose_Text
		{
			get
			{
				return ResourceManager.GetString("ProductTour_btClose_Text", resourceCulture);
			}
		}

		internal static string ProductTour_chkStartup_Text
		{
			get
			{
				return ResourceManager.GetString("ProductTour_chkStartup_Text", resourceCulture);
			}
		}

		internal static string ProductTour_this_Text
		{
			get
			{
				return ResourceManager.GetString("ProductTour_this_Text", resourceCulture);
			}
		}


		internal MySqlRes()
		{
		}
	}
}
