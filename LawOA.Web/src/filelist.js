// Lists the files of initialPreviewConfig (built by casedoc.aspx.cs and sealdoc.aspx.cs) in <ul id="files">:
// a download link, the size and a delete link each.
for (var i = 0; i < initialPreviewConfig.length; i++) {
    var f = initialPreviewConfig[i], li = document.createElement("li");
    li.innerHTML = "<a></a> " + f.size + " <a href=\"" + f.url + "\">删除</a>";
    li.firstChild.href = f.downloadUrl;
    li.firstChild.textContent = f.caption;
    document.getElementById("files").appendChild(li);
}
