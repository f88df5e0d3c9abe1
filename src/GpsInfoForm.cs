using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RALVIRIX.ME1.exif;

namespace RALVIRIX.ME1.src
{
    public partial class GpsInfoForm : Form
    {
        public GpsInfoForm(String fileName)
        {
            InitializeComponent();
            // Init runs after InitializeComponent because it binds data to grdGpsInfo and sets its
            // column sizing, and the designer code creates that grid.
            Init(fileName);
        }

        // *****************************************************************************
        //
        //  機能     ：初期化処理
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void Init(String fileName)
        {
            DataTable table = new DataTable();
            List<String[]> list = new List<String[]>();
            String place = String.Empty;    //場所
            String datum = String.Empty;    //測位方法
            String user = String.Empty;    //ユーザー
            String day = String.Empty;      //日付

            if (Common.isMovFile(fileName))
            {
                // 動画の場合
                GpsInfo info = MovMng.GetGpsInfo(fileName);
                place = info.placeInfo;
                datum = info.gpsMapDatum;
                user = info.copyright;
                day = info.dateTime;
            }
            else
            {
                // 静止画の場合
                place = GetGPSInfo(fileName);
                datum = ExifMng.GetGPSMapDatum(fileName);
                user = ExifMng.GetCopyright(fileName);
                // The original capture time is formatted with DateTime.ToString, so the shown date
                // follows the current culture's default format rather than the raw EXIF text.
                DateTime tmpDay = ExifMng.GetDateTimeOriginal(fileName);
                day = tmpDay.ToString();
            }

            // 列の追加
            table.Columns.Add(RALVIRIX.ME1.Properties.Resources.GPS_ITEM,
                              Type.GetType("System.String"));
            // Both columns are string-typed, so every value, including the formatted date, is
            // stored as plain text.
            table.Columns.Add(RALVIRIX.ME1.Properties.Resources.GPS_CONTENTS,
                              Type.GetType("System.String"));

            // 行の追加
            list.Add(new String[] { RALVIRIX.ME1.Properties.Resources.GPS_PLACE, place });
            list.Add(new String[] { RALVIRIX.ME1.Properties.Resources.GPS_DATUM, datum });
            list.Add(new String[] { RALVIRIX.ME1.Properties.Resources.GPS_USER,  user });
            list.Add(new String[] { RALVIRIX.ME1.Properties.Resources.GPS_DAY,   day });

            foreach (String[] arr in list)
            {
                DataRow row = table.NewRow();
                // ItemArray fills the columns in order: index 0 takes the resource label and index
                // 1 takes the value read from the file.
                row.ItemArray = arr;
                table.Rows.Add(row);
            }

            // データグリッドに値を格納
            grdGpsInfo.DataSource = table;
            // 大きさの調整
            grdGpsInfo.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // The label column sizes to its longest cell and the value column takes the remaining
            // width of the grid.
            grdGpsInfo.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            grdGpsInfo.RowTemplate.Height = 40;
        }

        // *****************************************************************************
        //
        //  機能     ：ＧＰＳデータ取得
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private String GetGPSInfo(String fileName)
        {
            // データ加工
            StringBuilder sbGpsData = new StringBuilder();
            // Produces ref:value pairs with no separator between them. For example, refs N and E
            // give "N:<latitude>E:<longitude>", where each value is whatever text ExifMng returns.
            sbGpsData.Append(ExifMng.GetGPSLatitudeRef(fileName)).Append(":");
            sbGpsData.Append(ExifMng.GetGPSLatitude(fileName));
            sbGpsData.Append(ExifMng.GetGPSLongitudeRef(fileName)).Append(":");
            sbGpsData.Append(ExifMng.GetGPSLongitude(fileName));

            return sbGpsData.ToString();
        }
    }
}
