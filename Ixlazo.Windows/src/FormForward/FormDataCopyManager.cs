/*
 * Copies view data between an opener form and a forwarded form through DataCopyManager, in either
 * direction. CopyForward passes the mapping unchanged. CopyBackward swaps the two forms and, when
 * a mapping is given, builds a reversed copy of it, so one forward mapping also serves the way
 * back. Copy checks both forms for null, then does nothing unless both forms yield view data.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ixlazo.DataCopy;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 遷移元と遷移先のフォームのビュー データ間で、<see cref="DataCopyManager"/>を使用してデータをコピーするクラスです。
    /// ビュー データを持たないフォームとの間ではコピーしません。
    /// </summary>
    public class FormDataCopyManager : IFormDataCopyManager
    {
        /// <summary>
        /// 遷移元のビュー データを遷移先のビュー データへコピーします。
        /// </summary>
        /// <param name="parentForm">遷移元のフォーム。</param>
        /// <param name="forwardForm">遷移先のフォーム。</param>
        /// <param name="mapping">遷移元から遷移先へのマッピング情報。null の場合はプロパティ名で対応付けます。</param>
        public void CopyForward(Form parentForm, Form forwardForm, IMappingInfo mapping)
        {
            Copy(parentForm, forwardForm, mapping);
        }

        /// <summary>
        /// 遷移先のビュー データを遷移元のビュー データへ、マッピング情報を逆向きに使用してコピーします。
        /// </summary>
        /// <param name="parentForm">遷移元のフォーム。</param>
        /// <param name="forwardForm">遷移先のフォーム。</param>
        /// <param name="mapping">遷移元から遷移先へのマッピング情報。null の場合はプロパティ名で対応付けます。</param>
        public void CopyBackward(Form parentForm, Form forwardForm, IMappingInfo mapping)
        {
            // A null mapping stays null, so the way back also matches by property name. Only a
            // non-null mapping is reversed.
            Copy(forwardForm, parentForm, (mapping == null) ? null : Reverse(mapping));
        }

        /// <summary>
        /// フォーム間でビュー データをコピーします。
        /// </summary>
        /// <param name="source">コピー元のフォーム。</param>
        /// <param name="destination">コピー先のフォーム。</param>
        /// <param name="mapping">マッピング情報。</param>
        protected virtual void Copy(Form source, Form destination, IMappingInfo mapping)
        {
            ArgumentChecker.CheckNotNull("source", source);
            ArgumentChecker.CheckNotNull("destination", destination);

            // If either form yields null view data, the copy is skipped quietly rather than
            // failing.
            object sourceViewData = FormUtility.TryGetViewData(source);
            object destinationViewData = FormUtility.TryGetViewData(destination);
            if (sourceViewData == null || destinationViewData == null)
            {
                return;
            }
            DataCopyManager.Copy(sourceViewData, destinationViewData, mapping);
        }

        /// <summary>
        /// コピー元とコピー先を入れ替えたマッピング情報を作成します。
        /// </summary>
        /// <param name="mapping">マッピング情報。</param>
        /// <returns>逆向きのマッピング情報。</returns>
        protected static IMappingInfo Reverse(IMappingInfo mapping)
        {
            List<MappingItem> items = new List<MappingItem>();
            // When Mappings is null, the new mapping gets an empty item list, but the path lists
            // are still passed on below.
            if (mapping.Mappings != null)
            {
                foreach (MappingItem item in mapping.Mappings)
                {
                    // Each item is rebuilt with its destination path as the first argument and its
                    // source path as the second, the reverse of how the item reads them.
                    items.Add(new MappingItem(item.DestinationPropertyPath, item.SourcePropertyPath));
                }
            }
            // The destination target and ignore lists are passed ahead of the source lists, so
            // each side's path filters move with that side when the direction flips.
            return new MappingInfo(items,
                mapping.DestinationTargetPropertyPaths,
                mapping.DestinationIgnorePropertyPaths,
                mapping.SourceTargetPropertyPaths,
                mapping.SourceIgnorePropertyPaths);
        }
    }
}
