/*
 * Keeps one shared, ordered list of thumbnail items, each wrapping a MemoData whose FullPath is a
 * file name given to Add or AddRange. Callers reach the list only through GetInstance. Selection
 * is a per-item IsSelected flag: SetSelectState sets it for one item, SelectAll sets it for every
 * item and ClearFocus clears it for every item. GetSelectedFiles and GetSelectedItems then read
 * those flags in list order. Indexes passed to SetSelectState and GetItem follow insertion order,
 * which Remove and Clear change.
 */
using System;
using System.Collections.Generic;

namespace RALVIRIX.ME1.src
{
    /// <summary>
    /// ThumbItem管理クラス
    /// </summary>
    class ThumbItemMng
    {
        /// <summary>
        /// インスタンス
        /// </summary>
        static private ThumbItemMng _instance = null;

        /// <summary>
        /// ThumbItemリスト
        /// </summary>
        private List<ThumbItem> _itemList = new List<ThumbItem>();

        /// <summary>
        /// コンストラクタ(private)
        /// </summary>
        private ThumbItemMng()
        {
        }

        /// <summary>
        /// シングルトン
        /// </summary>
        /// <returns></returns>
        static public ThumbItemMng GetInstance()
        {
            // The instance is built on the first call only; every later call returns that same
            // object, so all callers share one list.
            if (_instance == null)
            {
                _instance = new ThumbItemMng();
            }
            return _instance;
        }

        /// <summary>
        /// ThumbItem追加
        /// </summary>
        /// <param name="fileName">追加するファイル名</param>
        public void Add(string fileName)
        {
            // A new item is made on every call, even when the same file name is already listed, so
            // duplicates stay as separate entries.
            ThumbItem item = new ThumbItem();
            item.Data = new MemoData();
            item.Data.FullPath = fileName;

            // リストに追加
            _itemList.Add(item);
        }

        /// <summary>
        /// ThumbItem追加(複数)
        /// </summary>
        /// <param name="fileNames">ファイル名リスト</param>
        public void AddRange(string[] fileNames)
        {
            // File names are appended in array order; an empty array adds nothing.
            foreach (string fileName in fileNames)
            {
                Add(fileName);
            }
        }

        /// <summary>
        /// ThumbItem削除
        /// </summary>
        /// <param name="item">削除ThumbItem</param>
        public void Remove(ThumbItem item)
        {
            // Drops the first matching entry, and every later entry's index shifts down by one; an
            // item not in the list leaves it unchanged.
            _itemList.Remove(item);
        }

        /// <summary>
        /// リストクリア
        /// </summary>
        public void Clear()
        {
            _itemList.Clear();
        }

        /// <summary>
        /// ThumbItemのフォーカスをクリア
        /// </summary>
        public void ClearFocus()
        {
            // Despite the method name, this clears the selection flag that GetSelectedFiles and
            // GetSelectedItems read.
            foreach (ThumbItem item in _itemList)
            {
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// 指定項目の選択状態設定
        /// </summary>
        /// <param name="index"></param>
        /// <param name="flag"></param>
        public void SetSelectState(int index, bool flag)
        {
            // Unlike GetItem, there is no range check here, so an index outside 0 to Count-1 makes
            // the list indexer throw.
            _itemList[index].IsSelected = flag;
        }

        /// <summary>
        /// 全アイテム選択
        /// </summary>
        public void SelectAll()
        {
            foreach (ThumbItem item in _itemList)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// アイテム数取得
        /// </summary>
        /// <returns></returns>
        public int GetItemCount()
        {
            return _itemList.Count;
        }

        /// <summary>
        /// 指定アイテム取得
        /// </summary>
        /// <param name="index">indexが不正な場合、nullを返却</param>
        /// <returns></returns>
        public ThumbItem GetItem(int index)
        {
            ThumbItem item = null;
            // With 3 items, index -1 or 3 gives null, while index 2 returns the last item.
            if (-1 < index && index < _itemList.Count) {
                item = _itemList[index];
            }
            return item;
        }

        /// <summary>
        /// 選択されているアイテムのフルパスを返却
        /// </summary>
        /// <returns></returns>
        public string[] GetSelectedFiles()
        {
            // When nothing is selected, the result is an empty array rather than null.
            List<string> list = new List<string>();
            foreach (ThumbItem item in _itemList)
            {
                // 選択状態でない場合
                if (!item.IsSelected)
                {
                    continue;
                }

                // リストに追加
                list.Add(item.Data.FullPath);
            }
            return list.ToArray();
        }

        /// <summary>
        /// 選択されているアイテムを返却
        /// </summary>
        /// <returns></returns>
        public List<MemoData> GetSelectedItems()
        {
            // A new list is built on each call, holding the selected items' MemoData in list
            // order.
            List<MemoData> list = new List<MemoData>();
            foreach (ThumbItem item in _itemList)
            {
                // 選択状態でない場合
                if (!item.IsSelected)
                {
                    continue;
                }

                // リストに追加
                list.Add(item.Data);
            }
            return list;
        }
    }
}
