-- Settings rows the screens need to open (no business data).
INSERT INTO company (comp_code, comp_name, key_currency_code, proj_implement_flg, project_code_length)
VALUES ('001', '株式会社ノリヴィオ', 'JPY', '1', 6);

INSERT INTO currency (cur_code, decimal_digit) VALUES ('JPY', 0);

INSERT INTO report_setting (report_id, screen_type, shows_print_dialog, printable_count, cache_to_disk, cache_to_disk_location)
VALUES ('FI_FA_13_R01', 1, '1', 1000, '0', '');
