/*
 * Builds a page that lists folders. It reads every public property of DirNameResourse whose name
 * ends in "Directory" and adds a row for each one whose value is a folder that exists. It then
 * adds two fixed rows, one for Config.Instance.FullPath and one for FileUtils.RootPath. Tapping
 * any row opens a HideOptionSearchAllFile page at that row's path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Shared.Common;
using Shared.IO;

namespace Shared.Phone.UserCenter.HideOption
{
    public class HideOptionDirectoryListForm: EditorCommonForm
    {
        /// <summary>
        /// 展示页面
        /// </summary>
        public void ShowForm()
        {
            this.SetTitleText("文件夹列表");
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            // The list fills the whole body frame, and rows are stacked in the order they are
            // added.
            VerticalListControl listView = new VerticalListControl(23);
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(listView);

            Type type = typeof(DirNameResourse);

            //得到所有属性
            PropertyInfo[] pi = type.GetProperties();
            List<PropertyInfo> fList = new List<PropertyInfo>();
            foreach (PropertyInfo p in pi)
            {
                // The filter looks only at the name suffix, whatever the property's type. For
                // example, a property named "LogDirectory" is kept and one named "LogPath" is
                // dropped.
                if (!p.Name.EndsWith("Directory")) continue;
                fList.Add(p);
            }
            for (int i = 0; i < fList.Count; ++i)
            {
                PropertyInfo value = fList[i];
                // GetValue(null) reads the property without an instance, so only static properties
                // can be read here. The property name becomes the caption, and the value's
                // ToString() becomes the folder path.
                AddRowControl(listView, value.Name, value.GetValue(null).ToString(), true);
            }

            // These two rows are added after the reflected ones, so they always sit at the bottom
            // in this order.
            FrameRowControl row2 = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(row2);
            row2.AddLeftCaption("根目录文件", 800, true);
            row2.AddRightArrow();
            row2.AddBottomLine();
            row2.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                //跳转到隐藏文件目录
                HideOptionSearchAllFile hideFileOption = new HideOptionSearchAllFile();
                hideFileOption.AddForm(Config.Instance.FullPath);
            };


            // This is the last row in the list, so it gets no bottom line.
            FrameRowControl row3 = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(row3);
            row3.AddLeftCaption("查看全部文件", 800, true);
            row3.AddRightArrow();
            row3.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                //跳转到隐藏文件目录
                HideOptionSearchAllFile hideFileOption = new HideOptionSearchAllFile();
                hideFileOption.AddForm(FileUtils.RootPath);
            };

            // This runs once, after every row is in place, so the height adjustment covers the
            // whole list.
            listView.AdjustRealHeight(Application.GetRealHeight(23));
        }

        /// <summary>
        /// 添加一组数据
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="directory"></param>
        /// <param name="directoryValue"></param>
        /// <param name="addLine"></param>
        private void AddRowControl(VerticalListControl listView,string directory,string directoryValue,bool addLine)
        {
            // A folder that does not exist on this device gets no row, so the list can be shorter
            // than the number of matching properties.
            if (!Directory.Exists(directoryValue)) return;
            FrameRowControl row = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(row);

            row.AddLeftCaption(directory, 800, true);
            row.AddRightArrow();

            if(addLine)
            {
                row.AddBottomLine();
            }

            // The lambda captures directoryValue, so each row opens its own folder.
            row.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                HideOptionSearchAllFile hideFileOption = new HideOptionSearchAllFile();
                hideFileOption.AddForm(directoryValue);
            };
        }
    }
}
