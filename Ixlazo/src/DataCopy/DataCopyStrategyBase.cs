/*
 * Copies one data entry into another by sorting the source and each destination into one of four
 * data kinds and calling the hook for that pair. Copy checks both arguments and calls
 * InternalCopy. InternalCopy reads the source kind once, gets the target entries from
 * ReplaceDestinations, and sends each one through a CopyFrom method that reads the destination
 * kind. Each of the sixteen protected virtual pair hooks here only records a MissMappingDataType
 * error on the destination's copy context, so this class copies nothing by itself and subclasses
 * override the pairs they support. Errors are recorded rather than thrown, except when a kind
 * value is not recognised.
 */
using System;
using System.Collections.Generic;
using Ixlazo.Utilities;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// <see cref="IDataCopyStrategy"/>の基本実装クラスです。
    /// </summary>
    public class DataCopyStrategyBase : IDataCopyStrategy
    {
        #region [Public] Copy

        /// <summary>
        /// ソースオブジェクトを宛先オブジェクトにコピーします。
        /// </summary>
        /// <param name="source">コピーするオブジェクトがマッピングされた<see cref="DataEntry"/>。</param>
        /// <param name="destination">コピーした結果がマッピングされる<see cref="DataEntry"/>。</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="source"/>にnullを指定した場合。</para>
        /// または、
        /// <para><paramref name="destination"/>にnullを指定した場合。</para></exception>
        /// <exception cref="System.ArgumentException">
        /// <para><see cref="IDataCopyContext"/>の初期化時に検索した<see cref="CopyAttribute"/>が
        /// 不正な指定をしていたときに発生する例外です。</para>
        /// または、
        /// <para><see cref="IDataCopyContext"/>の初期化時に検索した<see cref="CopyProviderAttribute"/>が
        /// 不正な指定をしていたときに発生する例外です。</para></exception>
        public virtual void Copy(DataEntry source, DataEntry destination)
        {
            // Both arguments are checked here so that InternalCopy and every hook below it can
            // assume non-null entries. A null source or destination throws before any
            // classification takes place.
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("destination", destination);

            // Overrides of InternalCopy receive entries that have already been checked, while an
            // override of Copy skips these checks unless it calls base.
            InternalCopy(source, destination);
        }

        /// <summary>
        /// ソースオブジェクトを宛先オブジェクトにコピーするための<see cref="Copy"/>メソッドから
        /// 値が検証された状態で呼ばれます。
        /// </summary>
        /// <param name="source">コピーするオブジェクトがマッピングされた<see cref="DataEntry"/>。</param>
        /// <param name="destination">コピーした結果がマッピングされる<see cref="DataEntry"/>。</param>
        protected virtual void InternalCopy(DataEntry source, DataEntry destination)
        {
            // The source kind is read once and decides which CopyFrom method handles every
            // destination. The destination kind is read separately inside that method.
            var dataType = DataEntryUtility.GetDataType(source);
            switch (dataType)
            {
                case DataAccessDataType.Ambiguous:
                    // ReplaceDestinations is a lazy sequence, so each destination is produced and
                    // copied into in turn. By default it holds only the passed destination, but an
                    // override can yield several entries or none, and with none nothing is copied
                    // and no error is recorded.
                    foreach (var destinationData in ReplaceDestinations(source, destination))
                    {
                        CopyFromAmbiguousData(source, destinationData);
                    }
                    break;
                case DataAccessDataType.Simple:
                    foreach (var destinationData in ReplaceDestinations(source, destination))
                    {
                        CopyFromSimpleData(source, destinationData);
                    }
                    break;
                case DataAccessDataType.Complex:
                    foreach (var destinationData in ReplaceDestinations(source, destination))
                    {
                        CopyFromComplexData(source, destinationData);
                    }
                    break;
                // Example: a Collection source with a Simple destination goes to CopyFromListData
                // and then to CopyListDataToSimpleData, which in this class records
                // MissMappingDataType.
                case DataAccessDataType.Collection:
                    foreach (var destinationData in ReplaceDestinations(source, destination))
                    {
                        CopyFromListData(source, destinationData);
                    }
                    break;
                // Only a value outside the four handled kinds reaches this branch, and then the
                // exception built by ArgumentChecker is thrown instead of an error being recorded.
                default:
                    throw ArgumentChecker.CreateInvalidEnumArgumentException("source.DataType", dataType);
            }
        }

        /// <summary>
        /// 処理の起点となった<see cref="DataEntry"/>から宛先となる<see cref="DataEntry"/>を置き換えるための
        /// オブジェクトを返します。
        /// </summary>
        /// <param name="source">処理の起点となった<see cref="DataEntry"/>。</param>
        /// <param name="destination">処理の起点となった<see cref="DataEntry"/>。</param>
        protected virtual IEnumerable<DataEntry> ReplaceDestinations(DataEntry source, DataEntry destination)
        {
            // The default sequence yields the destination itself, once. The null test stops an
            // override that passes null from yielding a null entry, even though Copy has already
            // rejected null.
            if (destination != null)
            {
                yield return destination;
            }
        }

        /// <summary>
        /// 不定型のソースをコピーします。
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        private void CopyFromAmbiguousData(DataEntry source, DataEntry destination)
        {
            // The destination kind picks which of the four Ambiguous-source hooks runs. As in
            // InternalCopy, an unrecognised kind throws instead of being recorded.
            var dataType = DataEntryUtility.GetDataType(destination);
            switch (dataType)
            {
                case DataAccessDataType.Ambiguous:
                    CopyAmbiguousDataToAmbiguousData(source, destination);
                    break;
                case DataAccessDataType.Simple:
                    CopyAmbiguousDataToSimpleData(source, destination);
                    break;
                case DataAccessDataType.Complex:
                    CopyAmbiguousDataToComplexData(source, destination);
                    break;
                case DataAccessDataType.Collection:
                    CopyAmbiguousDataToListData(source, destination);
                    break;
                default:
                    throw ArgumentChecker.CreateInvalidEnumArgumentException("destination.DataType", dataType);
            }
        }

        /// <summary>
        /// 単純型のソースをコピーします。
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        private void CopyFromSimpleData(DataEntry source, DataEntry destination)
        {
            // This is the same dispatch as CopyFromAmbiguousData, but it leads to the hooks for a
            // Simple source.
            var dataType = DataEntryUtility.GetDataType(destination);
            switch (dataType)
            {
                case DataAccessDataType.Ambiguous:
                    CopySimpleDataToAmbiguousData(source, destination);
                    break;
                case DataAccessDataType.Simple:
                    CopySimpleDataToSimpleData(source, destination);
                    break;
                case DataAccessDataType.Complex:
                    CopySimpleDataToComplexData(source, destination);
                    break;
                case DataAccessDataType.Collection:
                    CopySimpleDataToListData(source, destination);
                    break;
                default:
                    throw ArgumentChecker.CreateInvalidEnumArgumentException("destination.DataType", dataType);
            }
        }

        /// <summary>
        /// 複合型のソースをコピーします。
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        private void CopyFromComplexData(DataEntry source, DataEntry destination)
        {
            // Complex sources reach the four Complex hooks here, one for each destination kind.
            var dataType = DataEntryUtility.GetDataType(destination);
            switch (dataType)
            {
                case DataAccessDataType.Ambiguous:
                    CopyComplexDataToAmbiguousData(source, destination);
                    break;
                case DataAccessDataType.Simple:
                    CopyComplexDataToSimpleData(source, destination);
                    break;
                case DataAccessDataType.Complex:
                    CopyComplexDataToComplexData(source, destination);
                    break;
                case DataAccessDataType.Collection:
                    CopyComplexDataToListData(source, destination);
                    break;
                default:
                    throw ArgumentChecker.CreateInvalidEnumArgumentException("destination.DataType", dataType);
            }
        }

        /// <summary>
        /// リスト型のソースをコピーします。
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        private void CopyFromListData(DataEntry source, DataEntry destination)
        {
            // Collection sources are handled by the List hooks, so the kind is called Collection
            // while the hook names say List.
            var dataType = DataEntryUtility.GetDataType(destination);
            switch (dataType)
            {
                case DataAccessDataType.Ambiguous:
                    CopyListDataToAmbiguousData(source, destination);
                    break;
                case DataAccessDataType.Simple:
                    CopyListDataToSimpleData(source, destination);
                    break;
                case DataAccessDataType.Complex:
                    CopyListDataToComplexData(source, destination);
                    break;
                case DataAccessDataType.Collection:
                    CopyListDataToListData(source, destination);
                    break;
                default:
                    throw ArgumentChecker.CreateInvalidEnumArgumentException("destination.DataType", dataType);
            }
        }

        #endregion

        #region [Protected virtual] Copy

        /// <summary>
        /// From Ambiguous to Ambiguous。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyAmbiguousDataToAmbiguousData(DataEntry source, DataEntry destination)
        {
            // Every pair hook in this class does the same thing: it records an error named
            // MissMappingDataType on the destination's context and returns without changing the
            // destination. Override a hook to support that pair.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Ambiguous to Simple。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyAmbiguousDataToSimpleData(DataEntry source, DataEntry destination)
        {
            // An Ambiguous source paired with a Simple destination ends here, and copying moves on
            // to any further destinations after the error is recorded.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Ambiguous to Complex。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyAmbiguousDataToComplexData(DataEntry source, DataEntry destination)
        {
            // The base class does not support copying Ambiguous into Complex, and a subclass
            // override replaces this error recording with an actual copy.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Ambiguous to List。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyAmbiguousDataToListData(DataEntry source, DataEntry destination)
        {
            // Ambiguous into a Collection destination likewise only records MissMappingDataType on
            // that destination's context.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Simple to Ambiguous。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopySimpleDataToAmbiguousData(DataEntry source, DataEntry destination)
        {
            // A Simple source into an Ambiguous destination is recorded as a mismatch, and no
            // value is written to the destination.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Simple to Simple。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopySimpleDataToSimpleData(DataEntry source, DataEntry destination)
        {
            // Even Simple into Simple copies nothing in this class, so a subclass must override
            // this hook for plain values to be transferred.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Simple to Complex。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopySimpleDataToComplexData(DataEntry source, DataEntry destination)
        {
            // Simple into Complex records the mismatch error and leaves the destination's existing
            // content as it was.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Simple to List。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopySimpleDataToListData(DataEntry source, DataEntry destination)
        {
            // Simple into a Collection destination is reported through RegisterError, which
            // subclasses can also override to change how errors are kept.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Complex to Ambiguous。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyComplexDataToAmbiguousData(DataEntry source, DataEntry destination)
        {
            // Complex into Ambiguous is not supported here and is reported with the same error
            // name as every other pair.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Complex to Simple。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyComplexDataToSimpleData(DataEntry source, DataEntry destination)
        {
            // Complex into Simple records MissMappingDataType, and an override replaces this with
            // whatever conversion it supports.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Complex to Complex。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyComplexDataToComplexData(DataEntry source, DataEntry destination)
        {
            // Complex into Complex copies nothing in this class, and the error is recorded once
            // for each destination reached through ReplaceDestinations.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From Complex to List。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyComplexDataToListData(DataEntry source, DataEntry destination)
        {
            // Complex into a Collection destination ends with the mismatch error on that
            // destination's context.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From List to Ambiguous。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyListDataToAmbiguousData(DataEntry source, DataEntry destination)
        {
            // A Collection source into an Ambiguous destination only records the error and writes
            // nothing.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From List to Simple。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyListDataToSimpleData(DataEntry source, DataEntry destination)
        {
            // Collection into Simple is reported as a mismatch, and nothing is written to the
            // destination entry.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From List to Complex。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyListDataToComplexData(DataEntry source, DataEntry destination)
        {
            // All sixteen hooks use the same error name, so pairs cannot be told apart by name
            // alone. The info object also carries both entries.
            RegisterError(source, destination, "MissMappingDataType");
        }

        /// <summary>
        /// From List to List。
        /// <para>宛先オブジェクトの<see cref="IDataCopyContext"/>にエラー情報を記録します。</para>
        /// </summary>
        /// <param name="source">コピー元データ。</param>
        /// <param name="destination">コピー先データ。</param>
        protected virtual void CopyListDataToListData(DataEntry source, DataEntry destination)
        {
            // Collection into Collection, the last of the sixteen hooks, copies no elements in
            // this class and only records MissMappingDataType.
            RegisterError(source, destination, "MissMappingDataType");
        }

        #endregion

        /// <summary>
        /// データコピーエラー情報を記録します。
        /// </summary>
        /// <param name="source">起点となったソースエントリ</param>
        /// <param name="destination">起点となった宛先エントリ</param>
        /// <param name="errorName">エラー名</param>
        protected virtual void RegisterError(DataEntry source, DataEntry destination, string errorName)
        {
            // The error goes to the copy context of the destination passed in. When
            // ReplaceDestinations is overridden, that is the replaced entry, not the one given to
            // Copy.
            var destinationContext = DataEntryUtility.GetCopyContext(destination);
            // Each call adds a new DataCopyErrorInfo that carries both entries and the name, so a
            // pair hit for several destinations gives one record per destination.
            destinationContext.RegisterError(new DataCopyErrorInfo(source, destination, errorName));
        }

    }
}
