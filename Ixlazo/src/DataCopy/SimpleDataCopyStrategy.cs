/*
 * Copies a tree of DataEntry nodes according to their kind. Simple values are converted with
 * ConversionStrategy and then written. Complex values get a destination instance from
 * InstantiationStrategy if needed, and then each child is copied. Lists are pruned, sized and then
 * paired element by element, and children and elements are handed to InternalCopy one pair at a
 * time. Any pairing with one ambiguous side goes to the path for the other side's kind, and two
 * ambiguous sides are copied as simple values. Each successful write records a path mapping in the
 * copy context. A destination that cannot be written is usually reported with RegisterError, but a
 * list that cannot be resized throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixlazo.Collections;
using Ixlazo.ComponentModel;
using Ixlazo.DataCopy;
using Ixlazo.Logging;
using Ixlazo.Text;
using MessageResources = Ixlazo.Properties.MessageResources;
using Microsoft.Practices.Unity;

/////////////////////////
// ##sec:SimpleDataCopyStrategy
//
namespace Ixlazo.DataCopy
{
    /// <summary>
    ///  シンプルなデータコピー戦略を表します。
    /// </summary>
    /// <remarks>
    ///  この戦略は、原則として同じ型指定のデータ同士のコピーのみ機能します。
    ///  ３種のデータ型についてつぎの対応コピー戦略を行います。
    ///  <list type="table">
    ///   <listheader>
    ///    <description type="data">データ型</description>
    ///    <description type="instruction">対応コピー戦略</description>
    ///   </listheader>
    ///   <item>
    ///    <description type="data">単一データ型→単一データ型</description>
    ///    <description type="instruction">最も単純なコピー戦略が実行されます。</description>
    ///   </item>
    ///   <item>
    ///    <description type="data">複合データ型→複合データ型</description>
    ///    <description type="instruction">子ノードを順番にコピーしていくコピー戦略が実行されます。</description>
    ///   </item>
    ///   <item>
    ///    <description type="data">リストデータ型→リストデータ型</description>
    ///    <description type="instruction">子ノードを順番にコピーしていくコピー戦略を行います。ただし、リストに要素が存在しない場合、要素の数はコピー先のリストが加工して合わせます。
    ///    また、主キーのあるリストへのコピーの場合、主キーが一致する要素に対してのみ操作を行います。</description>
    ///   </item>
    /// </list>
    /// </remarks>
    public class SimpleDataCopyStrategy : DataCopyStrategyBase
    {
        // ロガー
        private static readonly ILogger _log = LogManager.GetLogger("Ixlazo.DataCopy");

        /////////////////////////
        // ##typ:SimpleDataCopyStrategy.プロパティ
        //
        /// <summary>データのインスタンス生成戦略を取得、設定します。</summary>
        /// <value>データのインスタンス生成戦略。</value>
        [Dependency]
        public IDataInstantiationStrategy InstantiationStrategy { get; set; }

        /// <summary>
        /// 型変換戦略を取得、設定します。
        /// </summary>
        /// <value>型変換戦略。</value>
        [Dependency]
        public IDataTypeConversionStrategy ConversionStrategy { get; set; }

        /////////////////////////
        // ##typ:SimpleDataCopyStrategy.コピー判定
        //
        /// <summary>
        ///  データの値の読み書きをできるかどうかを返します。
        /// </summary>
        /// <param name="source">検証するデータ要素情報</param>
        /// <returns>読み書きをできるかどうか</returns>
        protected virtual bool IsCopyableSource(DataEntry source)
        {
            // Source and destination use the same IsCopyTarget test, so a derived class can
            // tighten one side by overriding only one of these two methods.
            return (source != null) && (DataEntryUtility.IsCopyTarget(source));
        }

        /// <summary>
        ///  コピー先として有効かどうかを判定します。
        /// </summary>
        /// <param name="destination">コピー先。</param>
        /// <returns>コピー先として有効ならば<c>true</c>。そうでなければ<c>false</c>。</returns>
        protected virtual bool IsCopyableDestination(DataEntry destination)
        {
            return (destination != null) && (DataEntryUtility.IsCopyTarget(destination));
        }

        /// <summary>
        ///  コピー元からコピー先へデータをコピー可能かどうかを判定します。
        /// </summary>
        /// <param name="source">コピー元。</param>
        /// <param name="destination">コピー先。</param>
        /// <returns>コピーが可能ならば<c>true</c>。そうでなければ<c>false</c>。</returns>
        protected virtual bool CanCopy(DataEntry source, DataEntry destination)
        {
            // Both sides must pass. The source is tested first, so a null source short-circuits
            // before the destination is examined.
            return IsCopyableSource(source) && IsCopyableDestination(destination);
        }

        /////////////////////////
        // ##typ:SimpleDataCopyStrategy.抽象クラスのオーバーライド
        //
        /// <summary>
        ///  置き換え先のデータを列挙します。
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="destination">コピー先</param>
        /// <returns>置き換え先のデータ要素情報</returns>
        protected override IEnumerable<DataEntry> ReplaceDestinations(DataEntry source, DataEntry destination)
        {
            // When the pair cannot be copied the sequence is empty, so no destination is offered
            // for this source; otherwise the given destination is the only one.
            if (CanCopy(source, destination))
            {
                yield return destination;
            }
        }

        /// <summary>
        ///  単一データから単一データ型へのコピーを行います。
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="destination">コピー先</param>
        protected override void CopySimpleDataToSimpleData(DataEntry source, DataEntry destination)
        {
            // logging
            if (_log.IsTraceEnabled)
            {
                // Trace text is built only when tracing is on. When both property paths match, the
                // destination path is printed as <Same>.
                if (String.Equals(source.PropertyPath, destination.PropertyPath))
                {
                    var builder = new MessageBuilder();
                    builder.SetMainMessage("DataCopy [{0}({1})]({2})=>[<Same>({3})]", source.PropertyPath, DataEntryUtility.GetValueType(destination), source.Value, DataEntryUtility.GetHolderType(destination));
                    _log.Trace(builder.ToString());
                }
                else
                {
                    var builder = new MessageBuilder();
                    builder.SetMainMessage("DataCopy [{0}({1})]({2})=>[{3}({4})]", source.PropertyPath, DataEntryUtility.GetValueType(destination), source.Value, destination.PropertyPath, DataEntryUtility.GetHolderType(destination));
                    _log.Trace(builder.ToString());
                }
            }

            // source value is null
            if (source.Value == null)
            {
                // A null source takes a separate path that still runs the conversion and registers
                // an error for a destination that cannot be written. The branch below, by
                // contrast, skips such a destination without registering anything.
                CopyNullValueToSimpleData(source, destination);
                return;
            }

            // check destination is writable
            if (DataEntryUtility.CanWrite(destination))
            {
                // The conversion targets the type the destination holds, using the converter
                // attached to the destination entry. The mapping is registered only after the
                // write, so an exception from ChangeType leaves no mapping behind.
                var dstType = DataEntryUtility.GetHolderType(destination);
                var typeConverter = DataEntryUtility.GetTypeConverter(destination);

                // get source value
                var clonedValue = source.Value;

                // cast values
                clonedValue = ConversionStrategy.ChangeType(clonedValue, dstType, typeConverter);

                // set the new value to the destination
                destination.Value = clonedValue;

                // register property paths mapping
                RegisterCopiedMapping(source, destination);
            }
        }

        /// <summary>
        ///  複合データから複合データ型へのコピーを行います。
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="destination">コピー先</param>
        protected override void CopyComplexDataToComplexData(DataEntry source, DataEntry destination)
        {
            // sourceValue is null
            if (source.Value == null)
            {
                // A null complex source writes null over the whole destination instead of clearing
                // its properties, and no children are visited.
                CopyNullValue(source, destination);
                return;
            }

            // The parent's mapping is recorded before any child is copied, so in the copy context
            // a parent path comes before the paths of its children.
            if (TryBuildDestinationComplexValue(source, destination))
            {
                // register property paths mapping
                RegisterCopiedMapping(source, destination);

                CopyComplexDataToNotNullComplexData(source, destination);
            }
        }

        /// <summary>
        ///  リストデータからリストデータ型へのコピーを行います。
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="destination">コピー先</param>
        protected override void CopyListDataToListData(DataEntry source, DataEntry destination)
        {
            // source value is null
            if (source.Value == null)
            {
                // A null list source replaces the destination with null, and no pruning or sizing
                // happens.
                CopyNullValue(source, destination);
                return;
            }

            // コレクションを作成する前に、コピー先のリストから不要な要素を削除しておく
            TryRemoveDestinationListItems(source, destination);

            // キー情報を元に動的にコレクションを作成
            if (TryBuildDestinationListValue(source, destination))
            {
                // register property paths mapping
                RegisterCopiedMapping(source, destination);

                // The order matters: pruning runs first because sizing counts the destination
                // elements that survive it, and pairing relies on that size.
                CopyListDataToNotNullListData(source, destination);
            }
        }

        /// <summary>
        /// Two ambiguous sides are handled as simple data, so the value is converted and written
        /// whole, without visiting any children.
        /// </summary>
        protected override void CopyAmbiguousDataToAmbiguousData(DataEntry source, DataEntry destination)
        {
            CopySimpleDataToSimpleData(source, destination);
        }

        /// <summary>
        /// An ambiguous side is routed to the path of the side whose kind is known. This override
        /// and the ones that follow each pick the copy method for whichever side has a definite
        /// kind.
        /// </summary>
        protected override void CopyAmbiguousDataToSimpleData(DataEntry source, DataEntry destination)
        {
            CopySimpleDataToSimpleData(source, destination);
        }

        /// <summary>
        /// An ambiguous source copied into a complex destination is walked child by child.
        /// </summary>
        protected override void CopyAmbiguousDataToComplexData(DataEntry source, DataEntry destination)
        {
            CopyComplexDataToComplexData(source, destination);
        }

        /// <summary>
        /// An ambiguous source copied into a list destination goes through pruning, sizing and
        /// element pairing.
        /// </summary>
        protected override void CopyAmbiguousDataToListData(DataEntry source, DataEntry destination)
        {
            CopyListDataToListData(source, destination);
        }

        /// <summary>
        /// A simple source is written into an ambiguous destination as a single converted value.
        /// </summary>
        protected override void CopySimpleDataToAmbiguousData(DataEntry source, DataEntry destination)
        {
            CopySimpleDataToSimpleData(source, destination);
        }

        /// <summary>
        /// A complex source makes the destination be treated as complex, so an instance is created
        /// if needed and the children are copied.
        /// </summary>
        protected override void CopyComplexDataToAmbiguousData(DataEntry source, DataEntry destination)
        {
            CopyComplexDataToComplexData(source, destination);
        }

        /// <summary>
        /// A list source sends the copy down the list path, including pruning and resizing of the
        /// destination.
        /// </summary>
        protected override void CopyListDataToAmbiguousData(DataEntry source, DataEntry destination)
        {
            CopyListDataToListData(source, destination);
        }

        /////////////////////////
        // ##typ:SimpleDataCopyStrategy.プロテクトメソッド
        //
        /// <summary>
        /// 生成したインスタンスをコピー先に適用します。
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="destination">コピー先</param>
        /// <returns>作成処理を行ったかどうか</returns>
        protected virtual bool TryBuildDestinationComplexValue(DataEntry source, DataEntry destination)
        {
            // An existing destination instance is reused and its children are overwritten in
            // place; only a null destination needs a new instance.
            if (destination.Value == null)
            {
                if (DataEntryUtility.CanWrite(destination))
                {
                    // 型に応じてインスタンスの生成と登録を行う
                    destination.Value = InstantiationStrategy.CreateDestinationComplexValue(source, destination);
                    // Returning true lets the caller register the mapping and copy the children
                    // into the new instance.
                    return true;
                }
                else
                {
                    // The failure is recorded rather than thrown, and returning false makes the
                    // caller skip the mapping and the children of this node.
                    RegisterError(source, destination, "CanNotWrite");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        ///  null値以外の複合データノードから複合データノードへコピーを行います。
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="destination">コピー先</param>
        protected virtual void CopyComplexDataToNotNullComplexData(DataEntry source, DataEntry destination)
        {
            // Each destination child is looked up by the source child's key, so children are
            // matched by key rather than by their position in the source.
            foreach (DataEntry sourceChild in source.Nodes)
            {
                DataEntry childDestination = destination.GetChildEntry(sourceChild.Key);

                // Each child pair is passed to InternalCopy one at a time, as it is visited.
                InternalCopy(sourceChild, childDestination);
            }
        }

        /// <summary>
        ///  リストからコピー先のリストに存在しない要素を削除します。
        /// </summary>
        /// <param name="source">コピー元。</param>
        /// <param name="destination">コピー先。</param>
        protected virtual void TryRemoveDestinationListItems(DataEntry source, DataEntry destination)
        {
            // A null destination has nothing to prune; TryBuildDestinationListValue creates it
            // afterwards.
            if (destination.Value == null)
            {
                return;
            }

            // 主キーあるリストへのコピーの場合、主キーが異なる要素は削除
            var dstValueAccessor = DataEntryUtility.TryGetValueAccessor(destination);
            var dstKeyType = DataEntryUtility.GetKeyType(destination);
            // With primary keys, destination elements whose key is absent from the source are
            // removed, and the rest are kept for update. For example, destination keys 1, 2, 3 and
            // source keys 2, 4 remove 1 and 3, keep 2, and leave 4 to be created during pairing.
            if (dstKeyType == DataAccessKeyType.PrimaryKeyValues)
            {
                // The keys are copied into a list first, so the removals below do not modify the
                // sequence being enumerated.
                var itemDestinationKeys = new List<object>(dstValueAccessor.Keys);
                var srcKeys = new List<object>();
                foreach (var srcItemEntry in source.Nodes)
                {
                    // Every non-null source item is keyed by the destination's key names, so a source
                    // item that lacks a key property throws here before anything is removed. Null items
                    // are skipped, as in GetListElementEntrySets.
                    if (srcItemEntry.Value == null)
                    {
                        continue;
                    }
                    var srcKey = CreatePrimaryKeyValues(srcItemEntry, destination);
                    srcKeys.Add(srcKey);
                }
                // Matching uses List.Contains, so it depends on PrimaryKeyValues equality between
                // keys built from the source and the keys held by the destination.
                itemDestinationKeys.RemoveAll(key => srcKeys.Contains(key));
                // Each remaining destination key is cast to PrimaryKeyValues, so a primary-key
                // accessor must expose its keys as that type.
                foreach (PrimaryKeyValues itemDestinationKey in itemDestinationKeys)
                {
                    dstValueAccessor.RemoveValue(itemDestinationKey);
                }
            }
            else
            {
                // Without primary keys, the destination is emptied so that the source elements can
                // be laid in from index 0. A list that can grow is cleared in place.
                if (DataEntryUtility.SupportsDynamicKey(destination))
                {
                    dstValueAccessor.RemoveAllValues();
                }
                else
                {
                    // A fixed-size list that can still be replaced gets a new list of length 0
                    // from InstantiationStrategy.
                    if (DataEntryUtility.CanWrite(destination))
                    {
                        destination.Value = InstantiationStrategy.CreateDestinationListValue(source, destination, 0);
                    }
                    else
                    {
                        // The list can be neither cleared nor replaced, so the copy stops with an
                        // error that describes both entries.
                        throw new InvalidOperationException(MessageResources.ErrorDataCopyResizeCollectionFailed.GetMessage(
                            DataEntryUtility.TryGetPropertyPath(source),
                            DataEntryUtility.TryGetDataType(source),
                            DataEntryUtility.TryGetHolderType(source),
                            DataEntryUtility.TryGetValueType(source),
                            source == null ? null : source.Value,
                            DataEntryUtility.TryGetPropertyPath(destination),
                            DataEntryUtility.TryGetDataType(destination),
                            DataEntryUtility.TryGetHolderType(destination),
                            DataEntryUtility.TryGetValueType(destination),
                            destination == null ? null : destination.Value));
                    }
                }
            }
        }

        /// <summary>
        ///  コピー先にリストオブジェクトを作成します。
        /// </summary>
        /// <param name="source">コピー元。</param>
        /// <param name="destination">コピー先。</param>
        /// <returns>要素の作成ができたらtrue、できなかったらfalse。</returns>
        protected virtual bool TryBuildDestinationListValue(DataEntry source, DataEntry destination)
        {
            // コピー元要素のノード数(変更後の要素数)を取得
            var sourceChildrenKeyCount = DataEntryUtility.TryGetKeyCount(source);
            // The source key count, taken before anything changes, is the target size for a newly
            // created destination.
            if (destination.Value == null)
            {
                if (DataEntryUtility.CanWrite(destination))
                {
                    // if destination value is null

                    // 先にコピー先の値を上記で取得した要素数で作っておく
                    destination.Value = InstantiationStrategy.CreateDestinationListValue(source, destination, sourceChildrenKeyCount);

                    // キーを動的に作成できる場合は、最後の要素にアクセスして必要な要素数を確保する
                    if (DataEntryUtility.SupportsDynamicKey(destination))
                    {
                        // The zero check keeps the index from becoming -1 for an empty source. For
                        // a source of 3, reading index 2 makes an accessor that grows on read, as
                        // ListDataAccessor does, hold 3 elements.
                        if (sourceChildrenKeyCount != 0)
                        {
                            var index = sourceChildrenKeyCount - 1;
                            var dstValueAccessor = DataEntryUtility.TryGetValueAccessor(destination);
                            dstValueAccessor.GetValue(index);
                        }
                    }
                    return true;
                }
                else
                {
                    // The failure is recorded, and returning false makes the caller skip the
                    // mapping and all elements.
                    RegisterError(source, destination, "CanNotWrite");
                    return false;
                }
            }
            else
            {
                // An existing primary-key destination is not sized in advance. Its elements are
                // created one key at a time during pairing, which needs dynamic key support.
                var dstKeyType = DataEntryUtility.GetKeyType(destination);
                if (dstKeyType == DataAccessKeyType.PrimaryKeyValues)
                {
                    if (!DataEntryUtility.SupportsDynamicKey(destination))
                    {
                        throw new InvalidOperationException(MessageResources.ErrorDataCopyResizeCollectionFailed.GetMessage(
                            DataEntryUtility.TryGetPropertyPath(source),
                            DataEntryUtility.TryGetDataType(source),
                            DataEntryUtility.TryGetHolderType(source),
                            DataEntryUtility.TryGetValueType(source),
                            source == null ? null : source.Value,
                            DataEntryUtility.TryGetPropertyPath(destination),
                            DataEntryUtility.TryGetDataType(destination),
                            DataEntryUtility.TryGetHolderType(destination),
                            DataEntryUtility.TryGetValueType(destination),
                            destination == null ? null : destination.Value));
                    }
                }
                else
                {
                    // コピー先にまだ値のある既存要素を取得
                    var destinationChildrenKeyCount = DataEntryUtility.TryGetKeyCount(destination);
                    // 必要な要素数
                    var requiredKeyCount = sourceChildrenKeyCount + destinationChildrenKeyCount;

                    // The required size is the source count plus whatever the destination still
                    // holds after pruning. When pruning has emptied the destination, a source of 3
                    // gives a required size of 3, and index 2 is read to grow the list.
                    if (DataEntryUtility.SupportsDynamicKey(destination))
                    {
                        // if destination can resize array,
                        if (requiredKeyCount != 0)
                        {
                            // check is enabled destination value array index.
                            var index = requiredKeyCount - 1;
                            var dstValueAccessor = DataEntryUtility.TryGetValueAccessor(destination);
                            dstValueAccessor.GetValue(index);
                        }
                        // Do not need to resize
                    }
                    else if (DataEntryUtility.CanWrite(destination))
                    {
                        // if destination can not resize array, but can replace array
                        destination.Value = InstantiationStrategy.CreateDestinationListValue(source, destination, requiredKeyCount);
                    }
                    else
                    {
                        throw new InvalidOperationException(MessageResources.ErrorDataCopyResizeCollectionFailed.GetMessage(
                                    DataEntryUtility.TryGetPropertyPath(source),
                                    DataEntryUtility.TryGetDataType(source),
                                    DataEntryUtility.TryGetHolderType(source),
                                    DataEntryUtility.TryGetValueType(source),
                                    source == null ? null : source.Value,
                                    DataEntryUtility.TryGetPropertyPath(destination),
                                    DataEntryUtility.TryGetDataType(destination),
                                    DataEntryUtility.TryGetHolderType(destination),
                                    DataEntryUtility.TryGetValueType(destination),
                                    destination == null ? null : destination.Value));
                    }
                }
                // This point is reached after any resize has succeeded, whether or not the list
                // was replaced, so the caller goes on to map and pair the elements.
                return true;
            }
        }

        /// <summary>
        ///  nullであるコピー元の単一データノードを単一データノードへコピーを行います。
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="destination">コピー先</param>
        protected virtual void CopyNullValueToSimpleData(DataEntry source, DataEntry destination)
        {
            // Unlike the non-null simple path, this path reports a destination that cannot be
            // written as an error.
            if (DataEntryUtility.CanWrite(destination))
            {
                var dstType = DataEntryUtility.GetHolderType(destination);
                // ChangeType receives null, so the conversion strategy decides what a null becomes
                // for the destination's holder type.
                var typeConverter = DataEntryUtility.GetTypeConverter(destination);

                // get source value
                var clonedValue = source.Value;

                // cast values
                clonedValue = ConversionStrategy.ChangeType(clonedValue, dstType, typeConverter);

                // set the new value to the destination
                destination.Value = clonedValue;

                // register property paths mapping
                RegisterCopiedMapping(source, destination);
            }
            else
            {
                RegisterError(source, destination, "CanNotWrite");
            }
        }

        /// <summary>
        ///  コピー元がnullのコピーを行います。
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="destination">コピー先</param>
        protected virtual void CopyNullValue(DataEntry source, DataEntry destination)
        {
            // Used for null complex and list sources: the whole destination node is set to null
            // without any conversion, and then the mapping is recorded.
            if (DataEntryUtility.CanWrite(destination))
            {
                destination.Value = null;
                // register property paths mapping
                RegisterCopiedMapping(source, destination);
            }
            else
            {
                RegisterError(source, destination, "CanNotWrite");
            }
        }

        /// <summary>
        ///  null値以外のリストデータノードからリストデータノードへコピーを行います。
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="destination">コピー先</param>
        protected virtual void CopyListDataToNotNullListData(DataEntry source, DataEntry destination)
        {
            // Pairs are produced lazily, so each element is copied before the next pair is built.
            // An exception from a later element leaves the earlier elements already copied.
            foreach (DataEntrySet entry in GetListElementEntrySets(source, destination))
            {
                InternalCopy(entry.Source, entry.Destination);
            }
        }

        /// <summary>
        ///  リストデータから各要素のデータエントリセットを取得します。予め必要な要素数確保を行っているため、Nullの要素はありません。
        /// </summary>
        /// <param name="source">コピー元。</param>
        /// <param name="destination">コピー先。</param>
        /// <returns>コピー元とコピー先の各要素のデータエントリセットを列挙するEnumerableオブジェクト。</returns>
        /// <exception cref="System.InvalidOperationException">コピー元の要素の主キーが重複している場合</exception>
        protected virtual IEnumerable<DataEntrySet> GetListElementEntrySets(DataEntry source, DataEntry destination)
        {
            // コピー先がPrimaryKey方式か判断
            var dstKeyType = DataEntryUtility.GetKeyType(destination);
            // In primary-key mode, each non-null source element is paired with the destination
            // element that has the same key, and that element is created on demand.
            if (dstKeyType == DataAccessKeyType.PrimaryKeyValues)
            {
                // Keys already seen are kept in a list and checked with Contains. A duplicate is
                // therefore found only when it is reached, after the elements before it have been
                // yielded and copied.
                var duplicatedCheck = new List<PrimaryKeyValues>();
                foreach (var srcItemEntry in source.Nodes)
                {
                    if (srcItemEntry.Value == null)
                    {
                        continue;
                    }
                    PrimaryKeyValues primaryKey = CreatePrimaryKeyValues(srcItemEntry, destination);
                    if (duplicatedCheck.Contains(primaryKey))
                    {
                        // すでに同一キーが登録済
                        throw new InvalidOperationException(MessageResources.ErrorDataCopyDuplicatedPrimaryKey.GetMessage(
                            primaryKey,
                            DataEntryUtility.TryGetPropertyPath(source),
                            DataEntryUtility.TryGetDataType(source),
                            DataEntryUtility.TryGetHolderType(source),
                            DataEntryUtility.TryGetValueType(source),
                            source == null ? null : source.Value,
                            DataEntryUtility.TryGetPropertyPath(destination),
                            DataEntryUtility.TryGetDataType(destination),
                            DataEntryUtility.TryGetHolderType(destination),
                            DataEntryUtility.TryGetValueType(destination),
                            destination == null ? null : destination.Value));
                    }
                    duplicatedCheck.Add(primaryKey);

                    // キーの要素にアクセスして、コピー先に要素を確保する
                    var dstKeyAccessor = DataEntryUtility.TryGetValueAccessor(destination);
                    // Reading by key makes a keyed accessor that grows on read create a missing
                    // element, so that GetChildEntry below finds a node to copy into.
                    dstKeyAccessor.GetValue(primaryKey);

                    // 主キーに対応するノードをコピー先として列挙
                    var destinationChildEntry = destination.GetChildEntry(primaryKey);

                    yield return new DataEntrySet(srcItemEntry, destinationChildEntry);
                }
            }
            else
            {
                // コピー元の要素列挙
                // 主キー方式ではない場合は、コピー元の要素をコピー先の末尾のインデックスに順番に対応させる。

                var srcCount = DataEntryUtility.TryGetKeyCount(source);
                var destinationChildrenKeyCount = DataEntryUtility.TryGetKeyCount(destination);
                // Source elements are paired with the last srcCount positions of the destination,
                // counted from destination count minus source count. After pruning emptied the
                // destination and sizing made it 3 for a 3-element source, index starts at 0 and
                // the pairs are 0, 1 and 2.
                var index = destinationChildrenKeyCount - srcCount;
                foreach (var item in source.Nodes)
                {
                    // Unlike primary-key mode, null source elements are still paired here, so
                    // their null reaches the matching destination element.
                    var destinationChildEntry = destination.GetChildEntry(index);

                    yield return new DataEntrySet(item, destinationChildEntry);
                    index++;
                }
            }
        }

        /// <summary>
        /// リストの要素オブジェクトから主キーオブジェクトを生成します
        /// </summary>
        /// <param name="source">コピー元の要素。</param>
        /// <param name="parentDestination">キーアクセスを行うリストオブジェクトコンテナ。</param>
        /// <returns>生成した主キー。</returns>
        /// <exception cref="System.InvalidOperationException">主キーのプロパティが見つからなかった場合</exception>
        protected virtual PrimaryKeyValues CreatePrimaryKeyValues(DataEntry source, DataEntry parentDestination)
        {
            var dstKeyAccessor = DataEntryUtility.TryGetValueAccessor(parentDestination);
            // Key names come from the destination list's accessor, and values are read from the
            // source element under the same names, so the source element must expose each key
            // property.
            var dstKeyNames = dstKeyAccessor.PrimaryKeys;
            var primaryKeys = new List<PrimaryKeyValue>();
            var keyValueAccessor = DataEntryUtility.TryGetValueAccessor(source);
            foreach (var key in dstKeyNames)
            {
                var value = keyValueAccessor.GetValue(key);
                // A null value is treated the same as a missing property, so a key property that
                // exists but holds null also throws.
                if (value == null)
                {
                    throw new InvalidOperationException(MessageResources.ErrorDataCopyPrimaryKeyPropertyNotFound.GetMessage(
                        key,
                        DataEntryUtility.TryGetPropertyPath(source),
                        DataEntryUtility.TryGetDataType(source),
                        DataEntryUtility.TryGetHolderType(source),
                        DataEntryUtility.TryGetValueType(source),
                        source == null ? null : source.Value,
                        DataEntryUtility.TryGetPropertyPath(parentDestination),
                        DataEntryUtility.TryGetDataType(parentDestination),
                        DataEntryUtility.TryGetHolderType(parentDestination),
                        DataEntryUtility.TryGetValueType(parentDestination),
                        parentDestination == null ? null : parentDestination.Value));
                }
                // Keys keep the order of PrimaryKeys. For example, names Id and Code with values 5
                // and "A" give the pairs (Id, 5) and then (Code, "A").
                primaryKeys.Add(new PrimaryKeyValue(key, value));
            }
            return new PrimaryKeyValues(primaryKeys);
        }

        /// <summary>
        ///  コピー元とコピー先のプロパティパスのマッピングをコピーコンテキストに登録します。
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="destination">コピー先</param>
        protected virtual void RegisterCopiedMapping(DataEntry source, DataEntry destination)
        {
            // The copy context is taken from the destination entry, and a null source records a
            // null source path.
            var copyContext = DataEntryUtility.GetCopyContext(destination);
            var sourcePropertyPath = source == null ? null : source.PropertyPath;
            var destinationPropertyPath = destination.PropertyPath;
            copyContext.RegisterCopiedMapping(sourcePropertyPath, destinationPropertyPath);
        }
    }
}
