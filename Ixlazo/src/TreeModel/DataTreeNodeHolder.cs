using System;
using System.Collections.Generic;
using Ixlazo.Collections;
using Ixlazo.Properties;
using Ixlazo.Reflection;

namespace Ixlazo.TreeModel
{
	/// <summary>
	/// データツリーのノードの動作を定義します。
	/// </summary>
	/// <remarks>
	/// <para>
	/// 自分に紐づくデータを<see cref="TreeNodeHolder&lt;T>.Target">Target</see>に保持します。
	/// 自分に紐づくデータの型を<see cref="TargetType"/>に保持します。
	/// </para>
	/// <para>
	/// プロパティにノードを設定・取得するためのメソッドとして、
	/// <see cref="SetPropertyNode"/>、
	/// <see cref="GetPropertyNode"/>、
	/// プロパティ名を取得するための
	/// <see cref="PropertyNameOnParent"/>を持ちます。
	/// </para>
	/// <para>
	/// リストの要素にノードを設定・取得するためのメソッドとして、
	/// <see cref="SetListElementNode"/>、
	/// <see cref="GetListElementNode"/>、
	/// インデックスを取得するための
	/// <see cref="IndexOnParent"/>を持ちます。
	/// </para>
	/// </remarks>
	/// <typeparam name="TData">データ型。</typeparam>
	public class DataTreeNodeHolder<TData> :
		ITreeNode<DataTreeNodeHolder<TData>>,
		ITreeNodeHolder<TData>
	{
		/// <summary>
		/// 内部で利用しているクラスインスタンスを取得または設定します。
		/// </summary>
		/// <value>ノード情報を保持しているクラスインスタンス。</value>
		private TreeNodeHolder<DataTreeNodeHolder<TData>> InternalHolder
		{
			get;
			set;
		}

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="target">対象となるオブジェクト。</param>
		/// <remarks>
		/// <para>
		/// <paramref name="target"/>が<c>null</c>の場合
		/// <see cref="TargetType"/>には<see cref="Object">System.Object</see>型の<see cref="Type"/>が設定されます。
		/// </para>
		/// <para>
		/// それ以外の場合は<paramref name="target"/>に関連付いた型が設定されます。
		/// </para>
		/// <para><see cref="Target"/>には、<paramref name="target"/>で指定された値が設定されます。</para>
		/// </remarks>
		public DataTreeNodeHolder(TData target)
			: this(GetDefaultTargetType(target), target)
		{
		}

		/// <summary>
		/// デフォルトのターゲット型を取得します。
		/// </summary>
		/// <param name="target">型を取り出すためのオブジェクト。</param>
		/// <returns>デフォルトのターゲット型。</returns>
		private static Type GetDefaultTargetType(TData target)
		{
			// A null target falls back to object; otherwise the runtime type is used, not TData.
			if (target == null)
				return typeof(object);
			else
				return target.GetType();
		}

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="targetType"><paramref name="target"/>の型に対応する<see cref="Type"/>オブジェクト。</param>
		/// <param name="target">対象となるオブジェクト。</param>
		/// <exception cref="ArgumentNullException"><paramref name="targetType"/>が<c>null</c>です。</exception>
		/// <remarks>
		/// <para><see cref="TargetType"/>には、<paramref name="targetType"/>で指定された値が設定されます。</para>
		/// <para><see cref="Target"/>には、<paramref name="target"/>で指定された値が設定されます。</para>
		/// </remarks>
		public DataTreeNodeHolder(Type targetType, TData target)
		{
			// Only the type is required; the target itself may be null.
			ArgumentChecker.CheckNotNull("targetType", targetType);

			TargetType = targetType;
			Target = target;

			// ツリーの基本機能の実装クラスのインスタンスを作成
			InternalHolder = new TreeNodeHolder<DataTreeNodeHolder<TData>>(this);
		}
		/// <summary>
		/// ターゲットの型を取得します。
		/// </summary>
		/// <value>ターゲットの型。</value>
		public Type TargetType
		{
			get;
			private set;
		}

		/// <summary>
		/// リストの要素であるかどうかを取得します。
		/// </summary>
		/// <value>
		/// リストの要素の場合は<c>true</c>、それ以外は<c>false</c>。
		/// </value>
		/// <remarks>
		/// <para>
		/// <see cref="TargetType"/>が<see cref="IList">System.Collections.IList</see>を実装する型であるかどうか
		/// <see cref="Type.IsAssignableFrom">Type.IsAssignableFrom()</see>で判定します。
		/// </para>
		/// <para>配列の場合は常に<c>true</c>になります。</para>
		/// </remarks>
		public bool IsList
		{
			// Arrays count as lists because they implement IList.
			get { return typeof(System.Collections.IList).IsAssignableFrom(TargetType); }
		}

		/// <summary>
		/// 親ノードがリストの要素であるかを取得します。
		/// </summary>
		/// <value>
		/// 親ノードがリストの要素の場合は<c>true</c>、それ以外は<c>false</c>。
		/// </value>
		public bool IsListElement
		{
			get { return (Parent != null) && Parent.IsList; }
		}

		/// <summary>
		/// 親ノードから見たプロパティの名前を取得します。
		/// </summary>
		/// <value>
		/// 親ノードから見たプロパティの名前。
		/// 設定されていない場合は空文字列。
		/// </value>
		/// <remarks><see cref="IndexOnParent"/>も参照してください。</remarks>
		public string PropertyNameOnParent
		{
			get
			{
				// A root node with no name yields an empty string instead of null.
				if (string.IsNullOrEmpty(Name))
					return string.Empty;
				return Name;
			}
		}

		/// <summary>
		/// 親ノードから見たインデックスを取得します。
		/// </summary>
		/// <value>
		/// 親ノードから見たインデックス。
		/// 親ノードがない場合は <c>-1</c>。
		/// </value>
		/// <remarks><see cref="PropertyNameOnParent"/>も参照してください。</remarks>
		public int IndexOnParent
		{
			get
			{
				// Non-list parents and unnamed nodes yield -1.
				if (!IsListElement
					|| String.IsNullOrEmpty(Name))
				{
					return -1;
				}
				// The element name is produced by GetListElementPropertyName, and this reverses
				// it.
				return PropertyPathUtility.GetListElementIndex(Name);
			}
		}

		/// <summary>
		/// 設定されているキーを取得します。
		/// </summary>
		/// <value>設定されているキー。</value>
		public string Name
		{
			get { return InternalHolder.Name; }
		}

		/// <summary>
		/// 親ノードを取得します。
		/// </summary>
		/// <value>親ノード。</value>
		public DataTreeNodeHolder<TData> Parent
		{
			get
			{
				if (InternalHolder.Parent == null)
					return null;
				return InternalHolder.Parent.Target;
			}
		}

		/// <summary>
		/// 子ノードの順列を取得します。
		/// </summary>
		/// <value>子ノードの順列。</value>
		/// <remarks>
		/// <para>順列は、状態が変更されることがあります。</para>
		/// <para>例えば、<see cref="SetPropertyNode"/>で要素が追加された場合は、
		/// 内部状態が変更されるため要素が変更される場合があります。</para>
		/// </remarks>
		public IEnumerable<DataTreeNodeHolder<TData>> Nodes
		{
			get
			{
				foreach (var node in InternalHolder.Nodes)
				{
					// Empty child slots are passed through as null.
					if (node == null)
						yield return null;
					else
						yield return node.Target;
				}
			}
		}

		/// <summary>
		/// 対象となるオブジェクトを取得します。
		/// </summary>
		/// <value>対象となるオブジェクト。</value>
		public TData Target
		{
			get;
			private set;
		}

		/// <summary>
		/// プロパティにノードを設定します。
		/// </summary>
		/// <param name="propertyName">プロパティ名。</param>
		/// <param name="node">ノード。</param>
		/// <exception cref="ArgumentNullException"><paramref name="propertyName"/>が<c>null</c>です。</exception>
		/// <exception cref="InvalidOperationException">リストの要素をターゲットとしています。</exception>
		public void SetPropertyNode(string propertyName, DataTreeNodeHolder<TData> node)
		{
			ArgumentChecker.CheckNotNull("propertyName", propertyName);

			// List nodes only accept indexed children, so named properties are refused.
			if (IsList)
			{
				throw new InvalidOperationException(
						MessageResources.ErrorTreeModelNotSupportedMethodByListTarget.GetMessage(TargetType)
					);
			}

			TreeNodeHolder<DataTreeNodeHolder<TData>> subHolder = null;
			// A null node clears the property instead of being rejected.
			if (node != null)
			{
				subHolder = node.InternalHolder;
			}

			// ノードホルダーに対してノードを設定する
			InternalHolder.SetNode(propertyName, subHolder);
		}

		/// <summary>
		/// プロパティからノードを取得します。
		/// </summary>
		/// <param name="propertyName">プロパティ名。</param>
		/// <returns>ノード。</returns>
		/// <exception cref="ArgumentNullException"><paramref name="propertyName"/>が<c>null</c>です。</exception>
		/// <exception cref="InvalidOperationException">リストの要素をターゲットとしています。</exception>
		public DataTreeNodeHolder<TData> GetPropertyNode(string propertyName)
		{
			ArgumentChecker.CheckNotNull("propertyName", propertyName);
			if (IsList)
			{
				throw new InvalidOperationException(
						MessageResources.ErrorTreeModelNotSupportedMethodByListTarget.GetMessage(TargetType)
					);
			}

			TreeNodeHolder<DataTreeNodeHolder<TData>> node = InternalHolder.GetNode(propertyName);

			DataTreeNodeHolder<TData> targetNode = null;
			if (node != null)
			{
				targetNode = node.Target;
			}

			return targetNode;
		}

		/// <summary>
		/// リストの要素にノードを設定します。
		/// </summary>
		/// <param name="index">配列のインデックス値。</param>
		/// <param name="node">ノード。</param>
		/// <exception cref="InvalidOperationException">ターゲットにリストを設定していません。</exception>
		public void SetListElementNode(int index, DataTreeNodeHolder<TData> node)
		{
			if (!IsList)
			{
				throw new InvalidOperationException(
						MessageResources.ErrorTreeModelNotSupportedMethodByNotListTarget.GetMessage(TargetType)
					);
			}

			// The index is converted to the same element name that GetListElementNode looks up, so
			// set and get match.
			string elementName = PropertyPathUtility.GetListElementPropertyName(index);

			TreeNodeHolder<DataTreeNodeHolder<TData>> subHolder = null;
			if (node != null)
			{
				subHolder = node.InternalHolder;
			}

			InternalHolder.SetNode(elementName, subHolder);
		}

		/// <summary>
		/// リストの要素からノードを取得します。
		/// </summary>
		/// <param name="index">配列のインデックス値。</param>
		/// <exception cref="InvalidOperationException">ターゲットにリストを設定していません。</exception>
		/// <returns>ノードを返します。</returns>
		public DataTreeNodeHolder<TData> GetListElementNode(int index)
		{
			if (!IsList)
			{
				throw new InvalidOperationException(
						MessageResources.ErrorTreeModelNotSupportedMethodByNotListTarget.GetMessage(TargetType)
					);
			}

			string elementName = PropertyPathUtility.GetListElementPropertyName(index);
			TreeNodeHolder<DataTreeNodeHolder<TData>> node = InternalHolder.GetNode(elementName);

			DataTreeNodeHolder<TData> targetNode = null;
			if (node != null)
			{
				targetNode = node.Target;
			}

			return targetNode;
		}

		/// <summary>
		/// 設定されているノードを削除します。
		/// </summary>
		public void ClearNodes()
		{
			InternalHolder.ClearNodes();
		}

		/// <summary>
		/// プロパティパスを取得します。
		/// </summary>
		/// <value>プロパティパス文字列</value>
		/// <remarks>
		/// この値はルートノードから順に
		/// <see cref="PropertyNameOnParent">propertyNameOnParent</see>を取得し、
		/// <see cref="PropertyPathUtility.GetPropertyPath"/>に渡して
		/// 得られた値となります。
		/// </remarks>
		public string PropertyPath
		{
			get
			{
				var propertyNames = new List<string>();
				// Names are collected from the root down, so the root's empty name comes first in
				// the list.
				this.WalkCurrentAndAncestorsRootToCurrent(node => propertyNames.Add(node.PropertyNameOnParent));
				return PropertyPathUtility.GetPropertyPath(propertyNames);
			}
		}

		/// <summary>
		/// 抽象プロパティパスを取得します。
		/// </summary>
		/// <value>抽象プロパティパス文字列</value>
		/// <remarks>この値はルートノードから順に
		/// <see cref="PropertyNameOnParent">propertyNameOnParent</see>を取得し、
		/// <see cref="PropertyPathUtility.GetAbstractPropertyPath">PropertyPathUtility.GetAbstractPropertyPath()</see>に渡して
		/// 得られた値となります。
		/// </remarks>
		public string AbstractPropertyPath
		{
			get
			{
				var propertyNames = new List<string>();
				this.WalkCurrentAndAncestorsRootToCurrent(node => propertyNames.Add(node.PropertyNameOnParent));
				return PropertyPathUtility.GetAbstractPropertyPath(propertyNames);
			}
		}
	}
}
