/*
 * Maintains the label output settings for each output type and exports asset lines as CSV from
 * them. A header row in label_setting holds the asset class flags and range filters. Rows in
 * label_setting_dtil list the output columns with order and width; each is either a fixed item
 * from fixedColumns or a class type. csvQuery turns those detail rows into a SELECT list, mapping
 * fixed names through fixedExpressions and class types to correlated subqueries, then applies the
 * range filters from the row data. Every change matches on prg_update_datetime and goes through
 * checkUpdated, and each mutating call re-reads the detail rows for the screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Norrivio.Allegro.FI
{
    /// <summary>
    /// 資産台帳ラベル出力設定の業務ロジック
    /// </summary>
    public static class BL_FI_FA_13_S02
    {
        #region 固定のラベル項目

        /// <summary>出力対象種別ごとの固定項目（画面の getOutputColumn と同じ番号順。番号は位置＋1）</summary>
        private static readonly string[][] fixedColumns =
        {
            new[] { "資産台帳番号", "資産明細行番号", "資産名", "型式", "品名", "管理部門", "使用部門", "設置場所", "購入先",
                "製造元", "貸与先", "取得日", "償却開始日", "稟議書番号", "プロジェクト", "資産種別", "資産台帳" },
            new[] { "資産台帳番号", "資産明細行番号", "資産名", "型式", "品名", "契約番号", "契約会社", "契約日", "契約開始日",
                "契約終了日", "管理部門", "使用部門", "設置場所", "購入先", "製造元", "稟議書番号", "プロジェクト", "資産台帳" },
        };

        /// <summary>固定項目の値を求める式</summary>
        private static readonly Dictionary<string, string> fixedExpressions = new Dictionary<string, string>
        {
            { "資産台帳番号", "h.asset_list_no" },
            { "資産明細行番号", "d.asset_list_dtil_line_no::text" },
            { "資産名", "h.asset_list_name" },
            { "型式", "d.type" },
            { "品名", "d.item_name" },
            { "管理部門", "bd.dept_name" },
            { "使用部門", "ed.dept_name" },
            { "設置場所", "il.inst_loc_name" },
            { "購入先", "h.supl_name" },
            { "製造元", "h.maker_name" },
            { "貸与先", "d.lending_client_name" },
            { "取得日", "to_char(h.acquisition_date, 'YYYY/MM/DD')" },
            { "償却開始日", "to_char(h.depreciation_start_date, 'YYYY/MM/DD')" },
            { "稟議書番号", "h.ringi_no" },
            { "プロジェクト", "CASE WHEN h.proj_code <> '' THEN h.proj_code || '-' || h.proj_sr_no END" },
            { "資産種別", "at.asset_type_name" },
            { "資産台帳", "h.asset_list_no || '-' || d.asset_list_dtil_line_no" },
            { "契約番号", "h.contract_no" },
            { "契約会社", "h.contract_company" },
            { "契約日", "to_char(h.contract_date, 'YYYY/MM/DD')" },
            { "契約開始日", "to_char(h.contract_start_date, 'YYYY/MM/DD')" },
            { "契約終了日", "to_char(h.contract_end_date, 'YYYY/MM/DD')" },
        };

        #endregion

        #region 設定の取得

        /// <summary>
        /// 保存された設定（ヘッダ・明細）と選択できるラベル項目を取得する。
        /// 設定があれば、その資産区分を検索条件に写す。
        /// </summary>
        public static void Select(CommonData commonData, IF_FI_FA_13_S02_SearchCondition condition,
            ref DataTable dtLabel, ref DataTable dtDetail, ref DataTable dtList)
        {
            // The header is read first because its saved asset class flags are copied into the
            // condition before ClassSelect runs, and ClassSelect offers class types only for the
            // checked classes. With no saved header, the caller's flags stay as they are.
            dtLabel = selectHeader(commonData, condition.OutputTargetType);
            if (dtLabel.Rows.Count > 0)
            {
                DataRow row = dtLabel.Rows[0];
                condition.AssetClassTangibleFixedFlg = row["ASSET_CLASS_TANGIBLE_FIXED_FLG"].ToString();
                condition.AssetClassIntangibleFixedFlg = row["ASSET_CLASS_INTANGIBLE_FIXED_FLG"].ToString();
                condition.AssetClassDefferdAssetFlg = row["ASSET_CLASS_DEFFERD_ASSET_FLG"].ToString();
                condition.AssetClassOthersAssetFlg = row["ASSET_CLASS_OTHERS_ASSET_FLG"].ToString();
                condition.AssetClassLeaseAssetFlg = row["ASSET_CLASS_LEASE_ASSET_FLG"].ToString();
            }
            // Both reads below use the condition as updated above.
            dtDetail = DtilSelect(commonData, condition);
            dtList = ClassSelect(commonData, condition);
        }

        /// <summary>
        /// 選択できるラベル項目（値 CLASS_TYPE_CODE、表示 CLASS_TYPE_SHORT_NAME）。
        /// 固定項目 "1 番号" の後に、チェックされた資産区分の分類種類 "2"＋資産区分＋分類種類コード。
        /// </summary>
        public static DataTable ClassSelect(CommonData commonData, IF_FI_FA_13_S02_SearchCondition condition)
        {
            // Class type codes become '2' + asset class + class type code; for example, asset
            // class 1 with type 05 gives 2105. An empty class list matches no rows, leaving only
            // the fixed items.
            DataTable list = Db.Fill(commonData,
                "SELECT '2' || asset_class || class_type_code AS class_type_code, class_type_short_name FROM class_type"
                + " WHERE asset_class = ANY(@classes) ORDER BY asset_class, class_type_code",
                "classes", condition.AssetClasses());
            // Fixed items are inserted at positions 0, 1 and so on, so they come before every
            // class type. They are coded "1 1", "1 2" and so on, the number being the position
            // plus one in fixedColumns.
            string[] names = fixedColumnNames(condition.OutputTargetType);
            for (int i = 0; i < names.Length; i++)
            {
                DataRow row = list.NewRow();
                row["CLASS_TYPE_CODE"] = "1 " + (i + 1);
                row["CLASS_TYPE_SHORT_NAME"] = names[i];
                list.Rows.InsertAt(row, i);
            }
            return list;
        }

        /// <summary>保存されたラベル項目（出力順）</summary>
        public static DataTable DtilSelect(CommonData commonData, IF_FI_FA_13_S02_SearchCondition condition)
        {
            // Ordered by output number, with line number breaking ties; CsvMainRtn and csvQuery
            // rely on this as the column order.
            return Db.Fill(commonData,
                "SELECT output_target_type, line_no, output_no, output_column_name, column_size, label_column_type,"
                + " asset_class, class_type_code, prg_update_datetime FROM label_setting_dtil"
                + " WHERE output_target_type = @type ORDER BY output_no, line_no",
                "type", condition.OutputTargetType);
        }

        /// <summary>保存されたラベル項目と選択できるラベル項目</summary>
        public static void DtilAndClassSelect(CommonData commonData, IF_FI_FA_13_S02_SearchCondition condition,
            ref DataTable dtDetail, ref DataTable dtLabel)
        {
            dtDetail = DtilSelect(commonData, condition);
            dtLabel = ClassSelect(commonData, condition);
        }

        #endregion

        #region ラベル項目の登録・更新・削除

        /// <summary>ラベル項目を追加し、明細を返す</summary>
        public static DataTable DtilInsert(CommonData commonData, IF_FI_FA_13_S02_SearchCondition condition, IF_FI_FA_13_S02_DtilRowData row)
        {
            Db.Execute(commonData,
                "INSERT INTO label_setting_dtil (output_target_type, line_no, output_no, output_column_name, column_size,"
                + " label_column_type, asset_class, class_type_code, prg_update_datetime)"
                + " SELECT @type, COALESCE(MAX(line_no), 0) + 1, @no, @name, @size, @column_type, @class, @class_type, LOCALTIMESTAMP"
                + " FROM label_setting_dtil WHERE output_target_type = @type",
                dtilValues(row));
            // Returns the refreshed detail so the screen holds the stored line number and
            // timestamp.
            return DtilSelect(commonData, condition);
        }

        /// <summary>
        /// ラベル項目を更新し、明細を返す。表示後に更新されていれば AllegroException。
        /// </summary>
        public static DataTable DtilUpdate(CommonData commonData, IF_FI_FA_13_S02_SearchCondition condition,
            IF_FI_FA_13_S02_DtilRowData row, DateTime updateDateTime)
        {
            // The timestamp test works as an optimistic lock: if someone saved the line after it
            // was shown, no row matches and checkUpdated throws. Setting LOCALTIMESTAMP in turn
            // makes any older copy stale.
            checkUpdated(Db.Execute(commonData,
                "UPDATE label_setting_dtil SET output_no = @no, output_column_name = @name, column_size = @size,"
                + " label_column_type = @column_type, asset_class = @class, class_type_code = @class_type, prg_update_datetime = LOCALTIMESTAMP"
                + " WHERE output_target_type = @type AND line_no = @line AND prg_update_datetime = @updated",
                dtilValues(row).Concat(new object[] { "line", int.Parse(row.LineNo), "updated", updateDateTime }).ToArray()));
            return DtilSelect(commonData, condition);
        }

        /// <summary>
        /// ラベル項目を削除し、明細を返す。表示後に更新されていれば AllegroException。
        /// </summary>
        public static DataTable DtilDelete(CommonData commonData, IF_FI_FA_13_S02_KeyColumn keys,
            IF_FI_FA_13_S02_SearchCondition condition, DateTime updateDateTime)
        {
            // Uses the same timestamp match as the update; a line already deleted also yields zero
            // rows and the same exception.
            checkUpdated(Db.Execute(commonData,
                "DELETE FROM label_setting_dtil WHERE output_target_type = @type AND line_no = @line AND prg_update_datetime = @updated",
                "type", keys.OutputTargetType, "line", int.Parse(keys.LineNo), "updated", updateDateTime));
            return DtilSelect(commonData, condition);
        }

        #endregion

        #region CSV出力

        /// <summary>
        /// 出力対象の明細。COUNT_CHECK が "1" なら件数 DATACOUNT の1行だけを返す。
        /// </summary>
        public static DataTable CsvMainSelect(CommonData commonData, IF_FI_FA_13_S02_SearchCondition condition, IF_FI_FA_13_S02_RowData rowData)
        {
            // A null column table tells csvQuery to return only the single count row.
            return csvQuery(commonData, rowData, condition.COUNT_CHECK == "1" ? null : DtilSelect(commonData, condition));
        }

        /// <summary>
        /// CSVの明細（保存されたラベル項目を出力順に列とし、値は出力桁数で切る）。
        /// </summary>
        /// <param name="maxColumn">出力する明細がなければ0以外</param>
        /// <param name="maxRecordCount">桁数で切った値の数</param>
        /// <param name="fileHeader">見出し行（項目名）</param>
        /// <param name="outPutCount">列数</param>
        public static DataTable CsvMainRtn(CommonData commonData, IF_FI_FA_13_S02_SearchCondition condition, IF_FI_FA_13_S02_RowData rowData,
            ref int maxColumn, ref int maxRecordCount, ref string fileHeader, ref int outPutCount)
        {
            // These are the saved columns in output order. Data column i is matched to
            // columns.Rows[i] below, which holds because csvQuery builds col1 to coln from this
            // same ordering.
            DataTable columns = DtilSelect(commonData, condition);
            outPutCount = columns.Rows.Count;
            // Header names are quoted by CsvValue when they contain separators or quotes.
            fileHeader = string.Join(",", columns.Rows.Cast<DataRow>().Select(c => CsvValue(c["OUTPUT_COLUMN_NAME"].ToString())));
            // With no saved columns no query is run, since the SELECT list would be empty.
            DataTable data = outPutCount == 0 ? new DataTable() : csvQuery(commonData, rowData, columns);
            // 1 signals that there is nothing to output.
            maxColumn = data.Rows.Count == 0 ? 1 : 0;
            foreach (DataRow row in data.Rows)
            {
                // Truncates each value to its column's saved size and counts each cut. Example:
                // with size 5, ABCDEFG becomes ABCDE and the count goes up by one. maxRecordCount
                // is only incremented, so it continues from the caller's value.
                for (int i = 0; i < outPutCount; i++)
                {
                    string value = row[i].ToString();
                    int size = Convert.ToInt32(columns.Rows[i]["COLUMN_SIZE"]);
                    if (value.Length > size)
                    {
                        row[i] = value.Substring(0, size);
                        maxRecordCount++;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// 出力条件に合う資産明細。columns が null なら件数を返す。
        /// </summary>
        private static DataTable csvQuery(CommonData commonData, IF_FI_FA_13_S02_RowData rowData, DataTable columns)
        {
            // classes comes from the row data's flags; with none ticked, ANY matches nothing,
            // giving no rows or a zero count.
            List<object> parameters = new List<object> { "classes", rowData.AssetClasses() };
            // Default SELECT list, used for the count-only call.
            string select = "COUNT(*)::int AS datacount";
            if (columns != null)
            {
                List<string> list = new List<string>();
                for (int i = 0; i < columns.Rows.Count; i++)
                {
                    DataRow column = columns.Rows[i];
                    string expression;
                    // Label column type "1" is a fixed item, looked up by its saved name; a name
                    // that is not a key of fixedExpressions makes the indexer throw
                    // KeyNotFoundException.
                    if (column["LABEL_COLUMN_TYPE"].ToString() == "1")
                    {
                        expression = fixedExpressions[column["OUTPUT_COLUMN_NAME"].ToString()];
                    }
                    else
                    {
                        // A class type item yields the class name for this line under the saved
                        // class type. It does so only when the header's asset class equals the
                        // saved one; other asset classes get NULL. Parameter names carry the
                        // column index so each column binds its own pair.
                        expression = "(SELECT k.class_name FROM asset_list_dtil_class c JOIN class k ON k.asset_class = h.asset_class"
                            + " AND k.class_type_code = c.class_type_code AND k.class_code = c.class_code"
                            + " WHERE c.asset_list_no = d.asset_list_no AND c.asset_list_dtil_line_no = d.asset_list_dtil_line_no"
                            + " AND h.asset_class = @class" + i + " AND c.class_type_code = @class_type" + i + ")";
                        parameters.AddRange(new object[] { "class" + i, column["ASSET_CLASS"].ToString(), "class_type" + i, column["CLASS_TYPE_CODE"].ToString() });
                    }
                    // COALESCE turns NULL, including the project CASE with no ELSE, into an empty
                    // string; the aliases col1 onward keep the columns positional.
                    list.Add("COALESCE(" + expression + ", '') AS col" + (i + 1));
                }
                select = string.Join(", ", list);
            }

            // Output type "1" filters on acquisition date; any other type filters on contract
            // date.
            string date = rowData.OutputTargetType == "1" ? "h.acquisition_date" : "h.contract_date";
            // Optional filters join the list only when filled, yet all their parameters are bound
            // below.
            List<string> where = new List<string> { "h.asset_class = ANY(@classes)" };
            if (rowData.AssetListNoFrom.Length > 0) where.Add("h.asset_list_no >= @list_from");
            if (rowData.AssetListNoTo.Length > 0) where.Add("h.asset_list_no <= @list_to");
            if (rowData.EmployDeptCodeFrom.Length > 0) where.Add("d.employ_dept_code >= @dept_from");
            if (rowData.EmployDeptCodeTo.Length > 0) where.Add("d.employ_dept_code <= @dept_to");
            if (rowData.AcquisitionContractDateFrom.Length > 0) where.Add(date + " >= CAST(@date_from AS date)");
            if (rowData.AcquisitionContractDateTo.Length > 0) where.Add(date + " <= CAST(@date_to AS date)");
            parameters.AddRange(new object[] { "list_from", rowData.AssetListNoFrom, "list_to", rowData.AssetListNoTo,
                "dept_from", rowData.EmployDeptCodeFrom, "dept_to", rowData.EmployDeptCodeTo,
                "date_from", rowData.AcquisitionContractDateFrom, "date_to", rowData.AcquisitionContractDateTo });

            // ORDER BY is added only for the listing, since the count has a single row. The
            // asset_type join supplies the asset type fixed item.
            return Db.Fill(commonData,
                "SELECT " + select + " FROM asset_list h JOIN asset_list_dtil d ON d.asset_list_no = h.asset_list_no"
                + " LEFT JOIN dept bd ON bd.dept_code = h.book_dept_code"
                + " LEFT JOIN dept ed ON ed.dept_code = d.employ_dept_code"
                + " LEFT JOIN inst_loc il ON il.inst_loc_code = d.inst_loc_code"
                + " LEFT JOIN asset_type at ON at.asset_type_code = h.asset_type_code"
                + " WHERE " + string.Join(" AND ", where)
                + (columns != null ? " ORDER BY h.asset_list_no, d.asset_list_dtil_line_no" : string.Empty),
                parameters.ToArray());
        }

        /// <summary>
        /// CSVの1値。カンマ・ダブルクォート・改行を含む値はダブルクォートで囲み、中のダブルクォートは重ねる。
        /// </summary>
        public static string CsvValue(string value)
        {
            // Example: the text a"b is written as "a""b", with the outer quotes added; values with
            // none of the four characters are returned unchanged.
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        #endregion

        #region 出力条件の保存

        /// <summary>
        /// 出力条件を保存する（existsFlg "0" なら追加、それ以外は表示時の更新日時を確かめて更新）。
        /// 保存後の設定ヘッダを返し、明細を dtDetail に返す。
        /// </summary>
        public static DataTable Update(CommonData commonData, IF_FI_FA_13_S02_KeyColumn keys, IF_FI_FA_13_S02_SearchCondition condition,
            IF_FI_FA_13_S02_RowData rowData, DateTime updateDateTime, string existsFlg, ref DataTable dtDetail)
        {
            // Empty dates become null, so CAST stores null rather than being asked to cast an
            // empty string.
            object[] values =
            {
                "type", keys.OutputTargetType, "tangible", rowData.AssetClassTangibleFixedFlg, "intangible", rowData.AssetClassIntangibleFixedFlg,
                "defferd", rowData.AssetClassDefferdAssetFlg, "others", rowData.AssetClassOthersAssetFlg, "lease", rowData.AssetClassLeaseAssetFlg,
                "list_from", rowData.AssetListNoFrom, "list_to", rowData.AssetListNoTo,
                "dept_from", rowData.EmployDeptCodeFrom, "dept_to", rowData.EmployDeptCodeTo,
                "date_from", rowData.AcquisitionContractDateFrom.Length > 0 ? rowData.AcquisitionContractDateFrom : null,
                "date_to", rowData.AcquisitionContractDateTo.Length > 0 ? rowData.AcquisitionContractDateTo : null,
                "updated", updateDateTime,
            };
            // existsFlg "0" inserts. If another user created the header first, ON CONFLICT skips
            // the row, and the zero count raises the same exception as a stale update.
            string sql = existsFlg == "0"
                ? "INSERT INTO label_setting (output_target_type, asset_class_tangible_fixed_flg, asset_class_intangible_fixed_flg,"
                    + " asset_class_defferd_asset_flg, asset_class_others_asset_flg, asset_class_lease_asset_flg, asset_list_no_from,"
                    + " asset_list_no_to, employ_dept_code_from, employ_dept_code_to, acquisition_contract_date_from,"
                    + " acquisition_contract_date_to, prg_update_datetime) VALUES (@type, @tangible, @intangible, @defferd, @others, @lease,"
                    + " @list_from, @list_to, @dept_from, @dept_to, CAST(@date_from AS date), CAST(@date_to AS date), LOCALTIMESTAMP)"
                    + " ON CONFLICT (output_target_type) DO NOTHING"
                : "UPDATE label_setting SET asset_class_tangible_fixed_flg = @tangible, asset_class_intangible_fixed_flg = @intangible,"
                    + " asset_class_defferd_asset_flg = @defferd, asset_class_others_asset_flg = @others, asset_class_lease_asset_flg = @lease,"
                    + " asset_list_no_from = @list_from, asset_list_no_to = @list_to, employ_dept_code_from = @dept_from,"
                    + " employ_dept_code_to = @dept_to, acquisition_contract_date_from = CAST(@date_from AS date),"
                    + " acquisition_contract_date_to = CAST(@date_to AS date), prg_update_datetime = LOCALTIMESTAMP"
                    + " WHERE output_target_type = @type AND prg_update_datetime = @updated";
            // Raises when the insert was skipped or the update found no row with the shown
            // timestamp.
            checkUpdated(Db.Execute(commonData, sql, values));
            dtDetail = DtilSelect(commonData, condition);
            // The header is re-read so the caller holds the new timestamp for its next save.
            return selectHeader(commonData, keys.OutputTargetType);
        }

        #endregion

        #region 共通処理

        /// <summary>
        /// Returns at most one row, since output_target_type is the insert's conflict target and so
        /// is unique. The asset list joins fetch names for the range ends, null when a code has no
        /// row.
        /// </summary>
        private static DataTable selectHeader(CommonData commonData, string outputTargetType)
        {
            return Db.Fill(commonData,
                "SELECT s.output_target_type, s.asset_class_tangible_fixed_flg, s.asset_class_intangible_fixed_flg,"
                + " s.asset_class_defferd_asset_flg, s.asset_class_others_asset_flg, s.asset_class_lease_asset_flg,"
                + " s.asset_list_no_from, s.asset_list_no_to, f.asset_list_name AS asset_list_name_from, t.asset_list_name AS asset_list_name_to,"
                + " s.employ_dept_code_from, s.employ_dept_code_to,"
                + " to_char(s.acquisition_contract_date_from, 'YYYY/MM/DD') AS acquisition_contract_date_from,"
                + " to_char(s.acquisition_contract_date_to, 'YYYY/MM/DD') AS acquisition_contract_date_to, s.prg_update_datetime"
                + " FROM label_setting s LEFT JOIN asset_list f ON f.asset_list_no = s.asset_list_no_from"
                + " LEFT JOIN asset_list t ON t.asset_list_no = s.asset_list_no_to WHERE s.output_target_type = @type",
                "type", outputTargetType);
        }

        private static string[] fixedColumnNames(string outputTargetType)
        {
            // Type "1" takes the first set; any other value, empty included, takes the second.
            return fixedColumns[outputTargetType == "1" ? 0 : 1];
        }

        private static object[] dtilValues(IF_FI_FA_13_S02_DtilRowData row)
        {
            // Parameter pairs shared by insert and update; output number and size are parsed to
            // integers here.
            return new object[]
            {
                "type", row.OutputTargetType, "no", int.Parse(row.OutputNo), "name", row.OutputColumnName,
                "size", int.Parse(row.ColumnSize), "column_type", row.LabelColumnType, "class", row.AssetClass, "class_type", row.ClassTypeCode,
            };
        }

        /// <summary>更新件数が0なら、他のユーザーが更新したものとして AllegroException</summary>
        private static void checkUpdated(int count)
        {
            // Zero affected rows means the row was changed, deleted or already inserted by someone
            // else since it was shown.
            if (count == 0) throw new AllegroException(AllegroMessage.S10029);
        }

        #endregion
    }
}
