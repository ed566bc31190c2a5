/*
 * Gives the validators named access to their message resources. Each static property passes one
 * fixed key to a single MessageResourceManager built from the ValidationResources type and returns
 * the MessageResource found for that key. The manager is created once, when the class is first
 * used, and is shared by every property and by outside callers through Manager. Validators such as
 * CapAlphaNumericStringValidator and ContainsCharactersValidatorEx take the MessageTemplate of
 * these resources as their default negated and non-negated messages. No property keeps its result,
 * so each read goes back to the manager.
 */
namespace Ixlazo.Validation.Properties
{
    /// <summary>
    ///   <see cref="ValidationResources"/> のメッセージリソースにアクセスするためのクラスです。
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ValidationMessageResources
    {
        /// <summary>
        /// The static initializer runs before any member of the class is used, so every getter
        /// below finds the manager already set. The type passed in names the resource set in which
        /// all the keys below are looked up.
        /// </summary>
        private static Ixlazo.Text.MessageResourceManager _manager = new Ixlazo.Text.MessageResourceManager(typeof(ValidationResources));

        /// <summary>
        /// Gets the _manager
        /// </summary>
        public static Ixlazo.Text.MessageResourceManager Manager { get { return _manager; } }

        /// <summary>
        ///   ErrorAlphaNumericStringValidatorOtherStringRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorAlphaNumericStringValidatorOtherStringRequired
        {
            // The key literal is the same as the property name, as it is for every accessor in
            // this class. Renaming a property does not rename its key, so change both together to
            // keep looking up the same entry.
            get { return Manager.GetMessageResource("ErrorAlphaNumericStringValidatorOtherStringRequired"); }
        }

        /// <summary>
        ///   ErrorAlphaNumericStringValidatorProperAlphaNumericRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorAlphaNumericStringValidatorProperAlphaNumericRequired
        {
            // Each read calls GetMessageResource again with this key; this class caches nothing,
            // so callers that need the resource often can keep the returned object themselves.
            get { return Manager.GetMessageResource("ErrorAlphaNumericStringValidatorProperAlphaNumericRequired"); }
        }

        /// <summary>
        ///   ErrorByteRangevalidatorInvalidByteSizeLtGt メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorByteRangevalidatorInvalidByteSizeLtGt
        {
            // The key keeps the lower-case v of "Rangevalidator" exactly as the property does. The
            // lookup uses the literal, not the property name, so the spelling has to be kept in
            // both places.
            get { return Manager.GetMessageResource("ErrorByteRangevalidatorInvalidByteSizeLtGt"); }
        }

        /// <summary>
        ///   ErrorByteRangevalidatorInvalidByteSizeGtLt メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorByteRangevalidatorInvalidByteSizeGtLt
        {
            // This accessor differs from the one above only in its LtGt or GtLt suffix, so a swap
            // between the two literals would go unnoticed at compile time.
            get { return Manager.GetMessageResource("ErrorByteRangevalidatorInvalidByteSizeGtLt"); }
        }

        /// <summary>
        ///   ErrorCapAlphaNumericStringValidatorOtherStringRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorCapAlphaNumericStringValidatorOtherStringRequired
        {
            // CapAlphaNumericStringValidator returns this template from
            // DefaultNegatedMessageTemplate, the default it uses in negated mode.
            get { return Manager.GetMessageResource("ErrorCapAlphaNumericStringValidatorOtherStringRequired"); }
        }

        /// <summary>
        ///   ErrorCapAlphaNumericStringValidatorCapAlphaNumericRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorCapAlphaNumericStringValidatorCapAlphaNumericRequired
        {
            // CapAlphaNumericStringValidator returns this template from
            // DefaultNonNegatedMessageTemplate, the default it uses in normal mode.
            get { return Manager.GetMessageResource("ErrorCapAlphaNumericStringValidatorCapAlphaNumericRequired"); }
        }

        /// <summary>
        ///   ErrorContainsValidatorAllStringNotRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorContainsValidatorAllStringNotRequired
        {
            // ContainsCharactersValidatorEx uses this as its negated default when its
            // ContainsCharacters mode is All.
            get { return Manager.GetMessageResource("ErrorContainsValidatorAllStringNotRequired"); }
        }

        /// <summary>
        ///   ErrorContainsValidatorAllStringRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorContainsValidatorAllStringRequired
        {
            // ContainsCharactersValidatorEx uses this as its non-negated default when its mode is
            // All.
            get { return Manager.GetMessageResource("ErrorContainsValidatorAllStringRequired"); }
        }

        /// <summary>
        ///   ErrorContainsValidatorAnyOtherStringNotRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorContainsValidatorAnyOtherStringNotRequired
        {
            // ContainsCharactersValidatorEx uses this as its negated default for every mode other
            // than All. Its key says AnyOther, while the matching non-negated key below says only
            // Any.
            get { return Manager.GetMessageResource("ErrorContainsValidatorAnyOtherStringNotRequired"); }
        }

        /// <summary>
        ///   ErrorContainsValidatorAnyStringRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorContainsValidatorAnyStringRequired
        {
            // ContainsCharactersValidatorEx uses this as its non-negated default for every mode
            // other than All.
            get { return Manager.GetMessageResource("ErrorContainsValidatorAnyStringRequired"); }
        }

        /// <summary>
        ///   ErrorDateTimeFormatValidatorOtherDateFormatRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorDateTimeFormatValidatorOtherDateFormatRequired
        {
            // This key and the next share the DateTimeFormatValidator prefix. Only this one
            // contains Other, so the two literals must not be exchanged.
            get { return Manager.GetMessageResource("ErrorDateTimeFormatValidatorOtherDateFormatRequired"); }
        }

        /// <summary>
        ///   ErrorDateTimeFormatValidatorDateFormatRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorDateTimeFormatValidatorDateFormatRequired
        {
            get { return Manager.GetMessageResource("ErrorDateTimeFormatValidatorDateFormatRequired"); }
        }

        /// <summary>
        ///   ErrorHankakuStringValidatorOtherStringRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorHankakuStringValidatorOtherStringRequired
        {
            // The HankakuStringValidator and HankakuKanaStringValidator prefixes differ by one
            // word, so each getter must keep its own prefix to reach its own entry.
            get { return Manager.GetMessageResource("ErrorHankakuStringValidatorOtherStringRequired"); }
        }

        /// <summary>
        ///   ErrorHankakuStringValidatorProperHankakuStringRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorHankakuStringValidatorProperHankakuStringRequired
        {
            get { return Manager.GetMessageResource("ErrorHankakuStringValidatorProperHankakuStringRequired"); }
        }

        /// <summary>
        ///   ErrorHankakuKanaStringValidatorOtherStringRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorHankakuKanaStringValidatorOtherStringRequired
        {
            // This accessor starts the HankakuKanaStringValidator pair. Its second key ends in
            // ProperHankakuKanaRequired, not ProperHankakuKanaStringRequired.
            get { return Manager.GetMessageResource("ErrorHankakuKanaStringValidatorOtherStringRequired"); }
        }

        /// <summary>
        ///   ErrorHankakuKanaStringValidatorProperHankakuKanaRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorHankakuKanaStringValidatorProperHankakuKanaRequired
        {
            get { return Manager.GetMessageResource("ErrorHankakuKanaStringValidatorProperHankakuKanaRequired"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNegatedExExNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNegatedExExNumber
        {
            // This is the first of eight NumberRange accessors marked Negated. The eight differ
            // only in the two-part suffix before Number: ExEx, ExIg, ExIn, IgEx, IgIn, InEx, InIg
            // and InIn. No accessor here has IgIg.
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNegatedExExNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNegatedExIgNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNegatedExIgNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNegatedExIgNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNegatedExInNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNegatedExInNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNegatedExInNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNegatedIgExNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNegatedIgExNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNegatedIgExNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNegatedIgInNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNegatedIgInNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNegatedIgInNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNegatedInExNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNegatedInExNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNegatedInExNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNegatedInIgNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNegatedInIgNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNegatedInIgNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNegatedInInNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNegatedInInNumber
        {
            // This is the last of the Negated NumberRange group. The NonNegated group that follows
            // repeats the same eight suffixes in the same order.
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNegatedInInNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNonNegatedExExNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNonNegatedExExNumber
        {
            // Each NonNegated key from here to InIn has a Negated twin above with the same suffix.
            // A key for a new suffix would need an accessor in both groups to keep them parallel.
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNonNegatedExExNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNonNegatedExIgNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNonNegatedExIgNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNonNegatedExIgNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNonNegatedExInNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNonNegatedExInNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNonNegatedExInNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNonNegatedIgExNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNonNegatedIgExNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNonNegatedIgExNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNonNegatedIgInNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNonNegatedIgInNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNonNegatedIgInNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNonNegatedInExNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNonNegatedInExNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNonNegatedInExNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNonNegatedInIgNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNonNegatedInIgNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNonNegatedInIgNumber"); }
        }

        /// <summary>
        ///   ErrorNumberRangeValidatorNonNegatedInInNumber メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberRangeValidatorNonNegatedInInNumber
        {
            get { return Manager.GetMessageResource("ErrorNumberRangeValidatorNonNegatedInInNumber"); }
        }

        /// <summary>
        ///   ErrorNumberValidatorOtherNumberRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberValidatorOtherNumberRequired
        {
            // This key and the next form the NumberValidator pair: one contains
            // OtherNumberRequired, the other ProperNumberRequired.
            get { return Manager.GetMessageResource("ErrorNumberValidatorOtherNumberRequired"); }
        }

        /// <summary>
        ///   ErrorNumberValidatorProperNumberRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorNumberValidatorProperNumberRequired
        {
            get { return Manager.GetMessageResource("ErrorNumberValidatorProperNumberRequired"); }
        }

        /// <summary>
        ///   ErrorRegExValidatorInvalidFormat メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorRegExValidatorInvalidFormat
        {
            // RegExValidator has only this one key in this class, with no Other or Proper variant.
            get { return Manager.GetMessageResource("ErrorRegExValidatorInvalidFormat"); }
        }

        /// <summary>
        ///   ErrorRequiredValidatorInvalidInput メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorRequiredValidatorInvalidInput
        {
            // This key and the next share the RequiredValidator prefix and differ in their
            // endings, InvalidInput and IsRequired.
            get { return Manager.GetMessageResource("ErrorRequiredValidatorInvalidInput"); }
        }

        /// <summary>
        ///   ErrorRequiredValidatorIsRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorRequiredValidatorIsRequired
        {
            get { return Manager.GetMessageResource("ErrorRequiredValidatorIsRequired"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNegateExExCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNegateExExCharacter
        {
            // StringLength keys use Negate and NonNegate, while the NumberRange keys use Negated
            // and NonNegated. Copy these literals as written, not by analogy with the other group.
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNegateExExCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNegateExIgCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNegateExIgCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNegateExIgCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNegateExInCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNegateExInCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNegateExInCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNegateIgExCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNegateIgExCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNegateIgExCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNegateIgInCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNegateIgInCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNegateIgInCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNegateInExCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNegateInExCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNegateInExCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNegateInIgCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNegateInIgCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNegateInIgCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNegateInInCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNegateInInCharacter
        {
            // This is the last of the eight Negate suffixes, which match the NumberRange set ExEx
            // through InIn, again with no IgIg.
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNegateInInCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNonNegateExExCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNonNegateExExCharacter
        {
            // This is the first of the eight NonNegate StringLength accessors, each a twin of a
            // Negate accessor above with the same suffix.
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNonNegateExExCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNonNegateExIgCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNonNegateExIgCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNonNegateExIgCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNonNegateExInCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNonNegateExInCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNonNegateExInCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNonNegateIgExCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNonNegateIgExCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNonNegateIgExCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNonNegateIgInCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNonNegateIgInCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNonNegateIgInCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNonNegateInExCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNonNegateInExCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNonNegateInExCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNonNegateInIgCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNonNegateInIgCharacter
        {
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNonNegateInIgCharacter"); }
        }

        /// <summary>
        ///   ErrorStringLengthValidatorNonNegateInInCharacter メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorStringLengthValidatorNonNegateInInCharacter
        {
            // The key ends in Character, not Number. That ending and the StringLengthValidator
            // prefix keep these keys apart from the NumberRange ones.
            get { return Manager.GetMessageResource("ErrorStringLengthValidatorNonNegateInInCharacter"); }
        }

        /// <summary>
        ///   ErrorUrlValidatorOtherStringRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorUrlValidatorOtherStringRequired
        {
            // This key and the next form the UrlValidator pair: OtherStringRequired and
            // ProperUrlFormatRequired.
            get { return Manager.GetMessageResource("ErrorUrlValidatorOtherStringRequired"); }
        }

        /// <summary>
        ///   ErrorUrlValidatorProperUrlFormatRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorUrlValidatorProperUrlFormatRequired
        {
            get { return Manager.GetMessageResource("ErrorUrlValidatorProperUrlFormatRequired"); }
        }

        /// <summary>
        ///   ErrorZenkakuKanaStringValidatorOtherStringRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorZenkakuKanaStringValidatorOtherStringRequired
        {
            // This key writes Zenkaku with a lower-case k, while the next writes ZenKaku. Each
            // getter passes its own literal, so both spellings are in use.
            get { return Manager.GetMessageResource("ErrorZenkakuKanaStringValidatorOtherStringRequired"); }
        }

        /// <summary>
        ///   ErrorZenKakuKanaStringValidatorProperZenkakuKanaStringRequired メッセージリソースを取得します。
        /// </summary>
        public static Ixlazo.Text.MessageResource ErrorZenKakuKanaStringValidatorProperZenkakuKanaStringRequired
        {
            // Both the property name and its key keep the ZenKaku spelling, so they match each
            // other but not the accessor above.
            get { return Manager.GetMessageResource("ErrorZenKakuKanaStringValidatorProperZenkakuKanaStringRequired"); }
        }
    }
}
