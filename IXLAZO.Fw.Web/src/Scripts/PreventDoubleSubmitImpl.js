// 二重登録防止スクリプト(IXLAZO.Fw.Web.HttpModule.PreventDoubleSubmitImpl が画面に登録します)。
var ixlazoSubmitted = false;

// フォーム送信時(onsubmit)に呼び出され、送信済みとしてボタンを無効化します。
// 押されたボタンの値が送信されるよう、無効化は送信後に行います。
function btnDisabler() {
    ixlazoSubmitted = true;
    window.setTimeout(function () {
        var inputs = document.getElementsByTagName("input");
        for (var i = 0; i < inputs.length; i++) {
            if (inputs[i].type == "submit" || inputs[i].type == "button" || inputs[i].type == "image") {
                inputs[i].disabled = true;
            }
        }
        var buttons = document.getElementsByTagName("button");
        for (var j = 0; j < buttons.length; j++) {
            buttons[j].disabled = true;
        }
    }, 0);
}

// フォーム内のクリック(onclick)で呼び出され、送信済みの場合はクリック(ボタン、ポストバックのリンク)を取り消します。
function clickHandler() {
    var e = window.event;
    if (ixlazoSubmitted && e) {
        if (e.preventDefault) {
            e.preventDefault();
        }
        e.returnValue = false;
        return false;
    }
    return true;
}
