// 共通クライアント処理

// 印刷中フラグ（印刷スクリプトが true にする）
var printingFlg = false;

// 帳票画面を新しいウィンドウで開く（モーダルダイアログの代わり。features の幅・高さを使う）
function CM_openModalDialog(reportId, query, args, features) {
    var width = /dialogWidth:(\d+)px/.exec(features);
    var height = /dialogHeight:(\d+)px/.exec(features);
    return window.open(reportId + ".aspx?" + query, reportId,
        "resizable=yes" + (width ? ",width=" + width[1] : "") + (height ? ",height=" + height[1] : ""));
}

// 指定IDのコントロールにフォーカスを置く
function CM_focus(id) {
    var element = document.getElementById(id);
    if (element && !element.disabled) {
        element.focus();
        if (element.type == "text") element.select();
    }
}

// Enterキーで次のコントロールへ移る（ラジオボタンリストは先頭の項目）
function CM_nextFocus(event, id) {
    if (event.keyCode != 13) return true;
    var element = document.getElementById(id);
    CM_focus(element && /^(INPUT|SELECT|TEXTAREA)$/.test(element.tagName) ? id : id + "_0");
    return false;
}
