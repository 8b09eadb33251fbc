-- Test data: masters and asset ledger lines the tests read; settings put back to their defaults.
TRUNCATE label_setting, label_setting_dtil, asset_list_dtil_class, asset_list_dtil, asset_list,
    class, class_type, proj, asset_group, asset_type, dept, inst_loc;
UPDATE company SET proj_implement_flg = '1', project_code_length = 6;
UPDATE report_setting SET shows_print_dialog = '1', printable_count = 1000;

INSERT INTO inst_loc VALUES ('L01', '本社1F'), ('L02', '本社2F'), ('L03', '工場');
INSERT INTO dept VALUES
    ('D1', '本社', '本社', 1, NULL, '2000-01-01', NULL),
    ('D11', '管理部', '管理', 2, 'D1', '2000-01-01', NULL),
    ('D111', '経理課', '経理', 3, 'D11', '2000-01-01', NULL),
    ('D12', '営業部', '営業', 2, 'D1', '2000-01-01', NULL),
    ('DOLD', '旧部門', '旧', 2, 'D1', '2000-01-01', '2020-12-31');
INSERT INTO asset_type VALUES ('T1', 'パソコン');
INSERT INTO class_type VALUES
    ('1', 'CT1', '耐用年数区分', '耐用区分'), ('1', 'CT2', '用途区分', '用途'),
    ('2', 'CT1', '無形区分', '無形'), ('5', 'LC1', 'リース区分', 'リース');
INSERT INTO class VALUES
    ('1', 'CT1', 'C01', '器具備品'), ('1', 'CT2', 'U01', '事務用'),
    ('2', 'CT1', 'S01', 'ソフトウェア'), ('5', 'LC1', 'R01', 'オペレーティング');
INSERT INTO asset_group VALUES ('G1', 'IT機器');
INSERT INTO proj VALUES ('PRJ001', '01', '基幹更新');

INSERT INTO asset_list (asset_list_no, asset_list_name, asset_class, asset_type_code, asset_group_code, proj_code, proj_sr_no,
    asset_object_type, book_dept_code, supl_code, supl_name, maker_name, ringi_no, acquisition_date, depreciation_start_date,
    contract_no, contract_company, contract_date) VALUES
    ('A001', 'ノートPC', '1', 'T1', 'G1', 'PRJ001', '01', '1', 'D111', 'S01', '購入商事', 'メーカーA', 'R-100', '2026-04-01', '2026-04-01', '', '', NULL),
    ('A002', '会計ソフト', '2', '', '', '', '', '1', 'D12', 'S02', 'ソフト販売', 'メーカーB', '', '2025-10-01', '2025-11-01', '', '', NULL),
    ('L001', 'リース複合機', '5', '', '', '', '', '1', 'D111', '', '', 'メーカーC', '', NULL, NULL, 'K-1', 'リース会社', '2026-01-15');
INSERT INTO asset_list_dtil VALUES
    ('A001', 1, 'ノートPC本体', 'X-1', 1, 'D111', 'L01', ''),
    ('A001', 2, 'ドッキングステーション', 'X-2', 2, 'D12', 'L02', ''),
    ('A002', 1, '会計ソフト一式', 'V3', 1, 'D12', 'L03', ''),
    ('L001', 1, '複合機', 'MF-9', 1, 'D111', 'L01', '');
INSERT INTO asset_list_dtil_class VALUES
    ('A001', 1, 'CT1', 'C01'), ('A001', 1, 'CT2', 'U01'), ('A001', 2, 'CT1', 'C01'),
    ('A002', 1, 'CT1', 'S01'), ('L001', 1, 'LC1', 'R01');
