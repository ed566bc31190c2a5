#pragma warning disable 1591

namespace IXLAZO.Fw.Common.Properties {
    /// <summary>
    ///   Class to retrieve string from resource
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXLAZO.Fw.Common.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ALPHANUMERIC_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("ALPHANUMERIC_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string ALPHANUMERIC_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("ALPHANUMERIC_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string BYTE_RANGE_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("BYTE_RANGE_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string BYTE_RANGE_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("BYTE_RANGE_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string CAPALPHANUMERIC_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("CAPALPHANUMERIC_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string CAPALPHANUMERIC_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("CAPALPHANUMERIC_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string CONTAINS_VALIDATOR_ALL_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("CONTAINS_VALIDATOR_ALL_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string CONTAINS_VALIDATOR_ALL_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("CONTAINS_VALIDATOR_ALL_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string CONTAINS_VALIDATOR_ANY_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("CONTAINS_VALIDATOR_ANY_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string CONTAINS_VALIDATOR_ANY_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("CONTAINS_VALIDATOR_ANY_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string D_CREATE_INSTANCE_SUCCESS {
            get {
                return ResourceManager.GetString("D_CREATE_INSTANCE_SUCCESS", resourceCulture);
            }
        }
        
        internal static string D_GENERATE_VALIDATOR {
            get {
                return ResourceManager.GetString("D_GENERATE_VALIDATOR", resourceCulture);
            }
        }
        
        internal static string D_GET_TYPENAME_FROM_APPSETTINGS {
            get {
                return ResourceManager.GetString("D_GET_TYPENAME_FROM_APPSETTINGS", resourceCulture);
            }
        }
        
        internal static string D_LOAD_CONFIGURATION_SOURCE {
            get {
                return ResourceManager.GetString("D_LOAD_CONFIGURATION_SOURCE", resourceCulture);
            }
        }
        
        internal static string D_LOAD_RESOURCE_TYPE {
            get {
                return ResourceManager.GetString("D_LOAD_RESOURCE_TYPE", resourceCulture);
            }
        }
        
        internal static string D_MAKE_GENERICTYPE_SUCCESS {
            get {
                return ResourceManager.GetString("D_MAKE_GENERICTYPE_SUCCESS", resourceCulture);
            }
        }
        
        internal static string D_TYPE_LOADED {
            get {
                return ResourceManager.GetString("D_TYPE_LOADED", resourceCulture);
            }
        }
        
        internal static string D_USE_DEFAULT_TYPE {
            get {
                return ResourceManager.GetString("D_USE_DEFAULT_TYPE", resourceCulture);
            }
        }
        
        internal static string D_VALIDATE_DATA_SET {
            get {
                return ResourceManager.GetString("D_VALIDATE_DATA_SET", resourceCulture);
            }
        }
        
        internal static string DATE_TIME_FORMAT_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATE_TIME_FORMAT_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATE_TIME_FORMAT_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATE_TIME_FORMAT_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NEGATED_EX_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NEGATED_EX_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NEGATED_EX_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NEGATED_EX_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NEGATED_EX_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NEGATED_EX_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NEGATED_IG_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NEGATED_IG_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NEGATED_IG_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NEGATED_IG_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NEGATED_IN_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NEGATED_IN_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NEGATED_IN_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NEGATED_IN_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NEGATED_IN_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NEGATED_IN_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NONNEGATED_EX_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NONNEGATED_EX_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NONNEGATED_EX_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NONNEGATED_EX_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NONNEGATED_EX_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NONNEGATED_EX_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NONNEGATED_IG_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NONNEGATED_IG_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NONNEGATED_IG_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NONNEGATED_IG_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NONNEGATED_IN_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NONNEGATED_IN_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NONNEGATED_IN_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NONNEGATED_IN_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string DATETIME_RANGE_VALIDATOR_NONNEGATED_IN_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("DATETIME_RANGE_VALIDATOR_NONNEGATED_IN_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string E_ABSTRACT_TYPE {
            get {
                return ResourceManager.GetString("E_ABSTRACT_TYPE", resourceCulture);
            }
        }
        
        internal static string E_BLOGIC_TYPE_NOT_FOUND {
            get {
                return ResourceManager.GetString("E_BLOGIC_TYPE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string E_CONFIGURATION_EXTERNAL_CONFIG_LOAD_FAILED {
            get {
                return ResourceManager.GetString("E_CONFIGURATION_EXTERNAL_CONFIG_LOAD_FAILED", resourceCulture);
            }
        }
        
        internal static string E_CONFIGURATION_INVALID_CAST {
            get {
                return ResourceManager.GetString("E_CONFIGURATION_INVALID_CAST", resourceCulture);
            }
        }
        
        internal static string E_CONFIGURATION_INVALID_CUSTOM_SECTION_HANDLER {
            get {
                return ResourceManager.GetString("E_CONFIGURATION_INVALID_CUSTOM_SECTION_HANDLER", resourceCulture);
            }
        }
        
        internal static string E_CONFIGURATION_INVALID_EXTERNAL_CONFIG_FILE {
            get {
                return ResourceManager.GetString("E_CONFIGURATION_INVALID_EXTERNAL_CONFIG_FILE", resourceCulture);
            }
        }
        
        internal static string E_CONFIGURATION_INVALID_MERGED_CONFIG {
            get {
                return ResourceManager.GetString("E_CONFIGURATION_INVALID_MERGED_CONFIG", resourceCulture);
            }
        }
        
        internal static string E_CONFIGURATION_NOT_SUPPORT_VALIDATION_SEVERITYTYPE {
            get {
                return ResourceManager.GetString("E_CONFIGURATION_NOT_SUPPORT_VALIDATION_SEVERITYTYPE", resourceCulture);
            }
        }
        
        internal static string E_CONFIGURATION_SCHEMAFILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("E_CONFIGURATION_SCHEMAFILE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string E_CONFIGURATION_XMLSCHEMASET_NOT_FOUND {
            get {
                return ResourceManager.GetString("E_CONFIGURATION_XMLSCHEMASET_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string E_CONFIGURATION_XMLSEVERITYTYPE_ERROR {
            get {
                return ResourceManager.GetString("E_CONFIGURATION_XMLSEVERITYTYPE_ERROR", resourceCulture);
            }
        }
        
        internal static string E_EMPTY_STRING {
            get {
                return ResourceManager.GetString("E_EMPTY_STRING", resourceCulture);
            }
        }
        
        internal static string E_EMPTY_TYPE_NAME {
            get {
                return ResourceManager.GetString("E_EMPTY_TYPE_NAME", resourceCulture);
            }
        }
        
        internal static string E_GENERIC_TYPE {
            get {
                return ResourceManager.GetString("E_GENERIC_TYPE", resourceCulture);
            }
        }
        
        internal static string E_INSTANCE_CREATION_FAILED {
            get {
                return ResourceManager.GetString("E_INSTANCE_CREATION_FAILED", resourceCulture);
            }
        }
        
        internal static string E_INVALID_ARGUMENT {
            get {
                return ResourceManager.GetString("E_INVALID_ARGUMENT", resourceCulture);
            }
        }
        
        internal static string E_INVALID_CAST {
            get {
                return ResourceManager.GetString("E_INVALID_CAST", resourceCulture);
            }
        }
        
        internal static string E_INVALID_CAST_TYPE_FROM_GENERICPARAM {
            get {
                return ResourceManager.GetString("E_INVALID_CAST_TYPE_FROM_GENERICPARAM", resourceCulture);
            }
        }
        
        internal static string E_INVALID_FILE_PATH {
            get {
                return ResourceManager.GetString("E_INVALID_FILE_PATH", resourceCulture);
            }
        }
        
        internal static string E_INVALID_LOGLEVEL_ARGUMENT {
            get {
                return ResourceManager.GetString("E_INVALID_LOGLEVEL_ARGUMENT", resourceCulture);
            }
        }
        
        internal static string E_LESS_PARAMS {
            get {
                return ResourceManager.GetString("E_LESS_PARAMS", resourceCulture);
            }
        }
        
        internal static string E_MAKE_GENERICTYPE_FAILED {
            get {
                return ResourceManager.GetString("E_MAKE_GENERICTYPE_FAILED", resourceCulture);
            }
        }
        
        internal static string E_MEMBER_ACCESS_EXCEPTION {
            get {
                return ResourceManager.GetString("E_MEMBER_ACCESS_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string E_MESSAGE_NOT_STRING {
            get {
                return ResourceManager.GetString("E_MESSAGE_NOT_STRING", resourceCulture);
            }
        }
        
        internal static string E_MESSAGE_RESOURCE_NOT_DEFINED {
            get {
                return ResourceManager.GetString("E_MESSAGE_RESOURCE_NOT_DEFINED", resourceCulture);
            }
        }
        
        internal static string E_MESSAGE_RESOURCE_NOT_FOUND {
            get {
                return ResourceManager.GetString("E_MESSAGE_RESOURCE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string E_NEGATIVE_NUMBER {
            get {
                return ResourceManager.GetString("E_NEGATIVE_NUMBER", resourceCulture);
            }
        }
        
        internal static string E_NULL_ARGUMENT {
            get {
                return ResourceManager.GetString("E_NULL_ARGUMENT", resourceCulture);
            }
        }
        
        internal static string E_PARAM_ABSTRACT_TYPE {
            get {
                return ResourceManager.GetString("E_PARAM_ABSTRACT_TYPE", resourceCulture);
            }
        }
        
        internal static string E_PARAM_GENERIC_TYPE {
            get {
                return ResourceManager.GetString("E_PARAM_GENERIC_TYPE", resourceCulture);
            }
        }
        
        internal static string E_STRONG_TYPING_EXCEPTION {
            get {
                return ResourceManager.GetString("E_STRONG_TYPING_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string E_TARGET_INVOCATION_EXCEPTION {
            get {
                return ResourceManager.GetString("E_TARGET_INVOCATION_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string E_TARGET_TYPE_NOT_FOUND {
            get {
                return ResourceManager.GetString("E_TARGET_TYPE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string E_TYPE_LOAD_FAILED {
            get {
                return ResourceManager.GetString("E_TYPE_LOAD_FAILED", resourceCulture);
            }
        }
        
        internal static string E_VALIDATION_CONFIG_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("E_VALIDATION_CONFIG_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string E_VALIDATION_CONFIG_INFO_INVALID {
            get {
                return ResourceManager.GetString("E_VALIDATION_CONFIG_INFO_INVALID", resourceCulture);
            }
        }
        
        internal static string E_VALIDATION_FILE_UNDEFINED {
            get {
                return ResourceManager.GetString("E_VALIDATION_FILE_UNDEFINED", resourceCulture);
            }
        }
        
        internal static string E_VALIDATION_RULESET_UNDEFINED {
            get {
                return ResourceManager.GetString("E_VALIDATION_RULESET_UNDEFINED", resourceCulture);
            }
        }
        
        internal static string E_VALIDATION_XPATH_INVALID_INDEX {
            get {
                return ResourceManager.GetString("E_VALIDATION_XPATH_INVALID_INDEX", resourceCulture);
            }
        }
        
        internal static string E_VALIDATION_XPATH_NEGATIVE_INDEX {
            get {
                return ResourceManager.GetString("E_VALIDATION_XPATH_NEGATIVE_INDEX", resourceCulture);
            }
        }
        
        internal static string E_ZERO_AND_NEGATIVE_NUMBER {
            get {
                return ResourceManager.GetString("E_ZERO_AND_NEGATIVE_NUMBER", resourceCulture);
            }
        }
        
        internal static string HANKAKU_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("HANKAKU_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string HANKAKU_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("HANKAKU_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string HANKAKUKANA_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("HANKAKUKANA_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string HANKAKUKANA_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("HANKAKUKANA_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NEGATED_EX_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NEGATED_EX_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NEGATED_EX_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NEGATED_EX_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NEGATED_EX_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NEGATED_EX_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NEGATED_IG_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NEGATED_IG_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NEGATED_IG_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NEGATED_IG_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NEGATED_IN_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NEGATED_IN_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NEGATED_IN_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NEGATED_IN_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NEGATED_IN_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NEGATED_IN_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NONNEGATED_EX_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NONNEGATED_EX_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NONNEGATED_EX_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NONNEGATED_EX_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NONNEGATED_EX_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NONNEGATED_EX_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NONNEGATED_IG_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NONNEGATED_IG_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NONNEGATED_IG_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NONNEGATED_IG_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NONNEGATED_IN_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NONNEGATED_IN_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NONNEGATED_IN_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NONNEGATED_IN_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_RANGE_VALIDATOR_NONNEGATED_IN_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_RANGE_VALIDATOR_NONNEGATED_IN_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMBER_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMBER_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMERIC_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMERIC_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string NUMERIC_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("NUMERIC_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string REGEX_VALIDATOR_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("REGEX_VALIDATOR_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string REQUIRED_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("REQUIRED_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string REQUIRED_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("REQUIRED_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NEGATED_EX_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NEGATED_EX_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NEGATED_EX_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NEGATED_EX_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NEGATED_EX_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NEGATED_EX_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NEGATED_IG_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NEGATED_IG_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NEGATED_IG_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NEGATED_IG_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NEGATED_IN_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NEGATED_IN_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NEGATED_IN_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NEGATED_IN_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NEGATED_IN_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NEGATED_IN_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NONNEGATED_EX_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NONNEGATED_EX_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NONNEGATED_EX_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NONNEGATED_EX_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NONNEGATED_EX_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NONNEGATED_EX_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NONNEGATED_IG_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NONNEGATED_IG_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NONNEGATED_IG_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NONNEGATED_IG_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NONNEGATED_IN_EX_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NONNEGATED_IN_EX_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NONNEGATED_IN_IG_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NONNEGATED_IN_IG_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_LENGTH_VALIDATOR_NONNEGATED_IN_IN_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_LENGTH_VALIDATOR_NONNEGATED_IN_IN_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string T_BLOGIC_CONFIGURATION_LOAD_PARAMETER {
            get {
                return ResourceManager.GetString("T_BLOGIC_CONFIGURATION_LOAD_PARAMETER", resourceCulture);
            }
        }
        
        internal static string T_BLOGIC_CONFIGURATION_NOT_LOAD_PARAMETER {
            get {
                return ResourceManager.GetString("T_BLOGIC_CONFIGURATION_NOT_LOAD_PARAMETER", resourceCulture);
            }
        }
        
        internal static string T_CONFIGURATION_LOAD_KEY {
            get {
                return ResourceManager.GetString("T_CONFIGURATION_LOAD_KEY", resourceCulture);
            }
        }
        
        internal static string T_CONFIGURATION_LOAD_PARAMETER {
            get {
                return ResourceManager.GetString("T_CONFIGURATION_LOAD_PARAMETER", resourceCulture);
            }
        }
        
        internal static string T_DBINFO_COLLECTION {
            get {
                return ResourceManager.GetString("T_DBINFO_COLLECTION", resourceCulture);
            }
        }
        
        internal static string T_NO_DBINFO_COLLECTION {
            get {
                return ResourceManager.GetString("T_NO_DBINFO_COLLECTION", resourceCulture);
            }
        }
        
        internal static string URL_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("URL_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string URL_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("URL_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string W_CONFIGURATION_XMLSEVERITYTYPE_WARNING {
            get {
                return ResourceManager.GetString("W_CONFIGURATION_XMLSEVERITYTYPE_WARNING", resourceCulture);
            }
        }
        
        internal static string W_VALIDATOR_EXCEPTION {
            get {
                return ResourceManager.GetString("W_VALIDATOR_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string ZENKAKU_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("ZENKAKU_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string ZENKAKU_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("ZENKAKU_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string ZENKAKUKANA_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("ZENKAKUKANA_STRING_VALIDATOR_NEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
        
        internal static string ZENKAKUKANA_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE {
            get {
                return ResourceManager.GetString("ZENKAKUKANA_STRING_VALIDATOR_NONNEGATED_MESSAGETEMPLATE", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
