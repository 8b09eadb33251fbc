-- Schema of the fixed-asset screens FI_FA_13 (PostgreSQL 15).

-- Settings
CREATE TABLE company (
    comp_code            varchar(10) PRIMARY KEY,
    comp_name            varchar(100) NOT NULL,
    key_currency_code    varchar(3)  NOT NULL,
    proj_implement_flg   char(1)     NOT NULL,          -- '1': projects are used
    project_code_length  smallint    NOT NULL
);

CREATE TABLE report_setting (
    report_id               varchar(20) NOT NULL,
    screen_type             smallint    NOT NULL,       -- 1: search screen
    shows_print_dialog      char(1)     NOT NULL,
    printable_count         integer     NOT NULL,
    cache_to_disk           char(1)     NOT NULL,
    cache_to_disk_location  varchar(200) NOT NULL DEFAULT '',
    PRIMARY KEY (report_id, screen_type)
);

CREATE TABLE currency (
    cur_code       varchar(3) PRIMARY KEY,
    decimal_digit  smallint   NOT NULL
);

-- Masters
CREATE TABLE inst_loc (
    inst_loc_code  varchar(10) PRIMARY KEY,
    inst_loc_name  varchar(100) NOT NULL
);

CREATE TABLE dept (
    dept_code         varchar(10) PRIMARY KEY,
    dept_name         varchar(100) NOT NULL,
    dept_short_name   varchar(50)  NOT NULL,
    dept_level        smallint     NOT NULL,            -- 1: top of the hierarchy
    parent_dept_code  varchar(10),
    valid_from        date         NOT NULL,
    valid_to          date
);

CREATE TABLE asset_type (
    asset_type_code  varchar(10) PRIMARY KEY,
    asset_type_name  varchar(100) NOT NULL
);

CREATE TABLE class_type (
    asset_class            char(1)     NOT NULL,        -- '1'..'4', lease '5'
    class_type_code        varchar(10) NOT NULL,
    class_type_name        varchar(100) NOT NULL,
    class_type_short_name  varchar(50)  NOT NULL,
    PRIMARY KEY (asset_class, class_type_code)
);

CREATE TABLE class (
    asset_class      char(1)     NOT NULL,
    class_type_code  varchar(10) NOT NULL,
    class_code       varchar(10) NOT NULL,
    class_name       varchar(100) NOT NULL,
    PRIMARY KEY (asset_class, class_type_code, class_code)
);

CREATE TABLE asset_group (
    asset_group_code  varchar(10) PRIMARY KEY,
    asset_group_name  varchar(100) NOT NULL
);

CREATE TABLE proj (
    proj_code   varchar(20) NOT NULL,
    proj_sr_no  varchar(2)  NOT NULL,
    proj_name   varchar(100) NOT NULL,
    PRIMARY KEY (proj_code, proj_sr_no)
);

-- Asset ledger
CREATE TABLE asset_list (
    asset_list_no            varchar(20) PRIMARY KEY,
    asset_list_name          varchar(100) NOT NULL,
    asset_class              char(1)     NOT NULL,      -- '1'..'4', lease '5'
    asset_type_code          varchar(10) NOT NULL DEFAULT '',
    asset_group_code         varchar(10) NOT NULL DEFAULT '',
    proj_code                varchar(20) NOT NULL DEFAULT '',
    proj_sr_no               varchar(2)  NOT NULL DEFAULT '',
    asset_object_type        char(1)     NOT NULL DEFAULT '1',  -- '1': own use, '2': lent
    book_dept_code           varchar(10) NOT NULL DEFAULT '',
    supl_code                varchar(10) NOT NULL DEFAULT '',
    supl_name                varchar(100) NOT NULL DEFAULT '',
    maker_name               varchar(100) NOT NULL DEFAULT '',
    ringi_no                 varchar(20) NOT NULL DEFAULT '',
    acquisition_date         date,
    depreciation_start_date  date,
    contract_no              varchar(20) NOT NULL DEFAULT '',
    contract_company         varchar(100) NOT NULL DEFAULT '',
    contract_date            date,
    contract_start_date      date,
    contract_end_date        date
);

CREATE TABLE asset_list_dtil (
    asset_list_no            varchar(20) NOT NULL REFERENCES asset_list,
    asset_list_dtil_line_no  integer     NOT NULL,
    item_name                varchar(100) NOT NULL DEFAULT '',
    type                     varchar(100) NOT NULL DEFAULT '',
    asset_list_dtil_qt       integer     NOT NULL DEFAULT 1,
    employ_dept_code         varchar(10) NOT NULL DEFAULT '',
    inst_loc_code            varchar(10) NOT NULL DEFAULT '',
    lending_client_name      varchar(100) NOT NULL DEFAULT '',
    PRIMARY KEY (asset_list_no, asset_list_dtil_line_no)
);

-- Each line's class under each class type (the asset class is the header's)
CREATE TABLE asset_list_dtil_class (
    asset_list_no            varchar(20) NOT NULL,
    asset_list_dtil_line_no  integer     NOT NULL,
    class_type_code          varchar(10) NOT NULL,
    class_code               varchar(10) NOT NULL,
    PRIMARY KEY (asset_list_no, asset_list_dtil_line_no, class_type_code),
    FOREIGN KEY (asset_list_no, asset_list_dtil_line_no) REFERENCES asset_list_dtil
);

-- Label CSV settings (FI_FA_13_S02): one header per output target type
CREATE TABLE label_setting (
    output_target_type                char(1) PRIMARY KEY,  -- '1': assets, '2': leased assets
    asset_class_tangible_fixed_flg    char(1) NOT NULL,
    asset_class_intangible_fixed_flg  char(1) NOT NULL,
    asset_class_defferd_asset_flg     char(1) NOT NULL,
    asset_class_others_asset_flg      char(1) NOT NULL,
    asset_class_lease_asset_flg       char(1) NOT NULL,
    asset_list_no_from                varchar(20) NOT NULL,
    asset_list_no_to                  varchar(20) NOT NULL,
    employ_dept_code_from             varchar(10) NOT NULL,
    employ_dept_code_to               varchar(10) NOT NULL,
    acquisition_contract_date_from    date,
    acquisition_contract_date_to      date,
    prg_update_datetime               timestamp NOT NULL
);

CREATE TABLE label_setting_dtil (
    output_target_type   char(1)     NOT NULL,
    line_no              integer     NOT NULL,
    output_no            integer     NOT NULL,
    output_column_name   varchar(100) NOT NULL,
    column_size          integer     NOT NULL,
    label_column_type    char(1)     NOT NULL,          -- '1': fixed column, '2': class type
    asset_class          varchar(1)  NOT NULL DEFAULT '',
    class_type_code      varchar(10) NOT NULL DEFAULT '',
    prg_update_datetime  timestamp   NOT NULL,
    PRIMARY KEY (output_target_type, line_no)
);
