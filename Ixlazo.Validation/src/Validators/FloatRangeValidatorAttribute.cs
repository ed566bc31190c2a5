/*
 * Attribute form of a float range check that builds a FloatRangeValidator. The nullable backing
 * fields record whether each bound and each bound type were set in the attribute usage. The
 * boundary-type getters turn that into Ignore, Inclusive or the type that was set, and
 * DoCreateValidator then reads them.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ixlazo.Validation.Properties;

namespace Ixlazo.Validation.Validators
{
    /// <summary>
    /// 検証対象のFloatの数値が範囲内におさまるかどうかを判定する<see cref="ValidatorAttribute"/>を表わします。
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter,
        Inherited = false, AllowMultiple = true)]
    public sealed class FloatRangeValidatorAttribute : ValueValidatorAttribute
    {
        /// <summary>
        /// Null means the bound was never set. In that case the public getter reports 0 and the
        /// matching type getter reports Ignore.
        /// </summary>
        private float? _lowerBound;

        private RangeBoundaryType? _lowerBoundType;

        private float? _upperBound;

        private RangeBoundaryType? _upperBoundType;

        /// <summary>
        /// <see cref="FloatRangeValidatorAttribute"/>のインスタンスを初期化します。
        /// </summary>
        public FloatRangeValidatorAttribute() : base()
        {
        }

        /// <summary>
        /// 属性に記述された情報から<see cref="FloatRangeValidator"/> の新しいインスタンスを作成します。
        /// </summary>
        /// <param name="targetType">検証対象のオブジェクトが保持する性質の型</param>
        /// <returns>作成された検証器</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new FloatRangeValidator(LowerBound, LowerBoundType, UpperBound, UpperBoundType, MessageTemplate, Negated);
        }

        /// <summary>
        /// 下限値
        /// </summary>
        public float LowerBound
        {
            get { return _lowerBound ?? 0; }
            set { _lowerBound = value; }
        }

        /// <summary>
        /// 下限値の型
        /// </summary>
        public RangeBoundaryType LowerBoundType
        {
            get
            {
                // An unset bound yields Ignore even if LowerBoundType was set, and a set bound
                // without a set type yields Inclusive. Example: setting only UpperBound = 10 gives
                // a lower type of Ignore and an upper type of Inclusive, so the range is open
                // below and closed at 10.
                return (_lowerBound == null) ?
                    RangeBoundaryType.Ignore : (_lowerBoundType ?? RangeBoundaryType.Inclusive);
            }
            set { _lowerBoundType = value; }
        }

        /// <summary>
        /// 上限値
        /// </summary>
        public float UpperBound
        {
            get { return _upperBound ?? 0; }
            set { _upperBound = value; }
        }

        /// <summary>
        /// 上限値の型
        /// </summary>
        public RangeBoundaryType UpperBoundType
        {
            get
            {
                // Same rule as LowerBoundType, applied to the upper bound.
                return (_upperBound == null) ?
                    RangeBoundaryType.Ignore : (_upperBoundType ?? RangeBoundaryType.Inclusive);
            }
            set { _upperBoundType = value; }
        }
    }
}
