/*
 * Reads a Shift_JIS comma-delimited file into a rectangular string array in two passes. The first
 * pass counts records and finds the widest row, and the second copies fields into an array sized
 * from those counts. Cells past the end of a shorter row are left null.
 */
using Microsoft.VisualBasic.FileIO;
using System.Text;

namespace Absorber
{
    public static class CSVCtrl
    {
        /// <summary>
        /// CSV取込
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>取り込んだCSVデータ配列</returns>
        public static string[,] CSVRead(string fileName)
        {
            // 取り込むCSVを納める配列
            string[,] csvArray;

            // 横列の最大値とレコード数
            int cntCol = 0;
            int cntRec = 0;

            // ファイルのオープン
            using (var csv = new TextFieldParser(fileName, Encoding.GetEncoding("Shift_JIS")))
            {
                csv.TextFieldType = FieldType.Delimited;
                csv.SetDelimiters(",");

                // 1行づつ取り込むループ
                while (!csv.EndOfData)
                {
                    // CSV取込
                    string[] csvRow = csv.ReadFields();

                    // レコード加算
                    cntRec = cntRec + 1;

                    // 横列の最大値を更新したら値を退避
                    if (csvRow.Length > cntCol)
                    {
                        cntCol = csvRow.Length;
                    }
                }
            }

            // 取り込んだデータのサイズでCSV配列の作成
            csvArray = new string[cntRec, cntCol];

            // 同じファイルを再度開く
            using (var csv = new TextFieldParser(fileName, Encoding.GetEncoding("Shift_JIS")))
            {
                csv.TextFieldType = FieldType.Delimited;
                csv.SetDelimiters(",");

                // 1行づつ取り込むループ
                for (var i = 0; !csv.EndOfData; i++)
                {
                    // CSV取込
                    string[] csvRow = csv.ReadFields();

                    // 取り込んだCSVから一件ずつ配列に格納
                    for (var j = 0; j < csvRow.Length; j++)
                    {
                        csvArray[i, j] = csvRow[j];
                    }
                }
            }

            return csvArray;
        }
    }
}
