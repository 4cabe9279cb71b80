// Client functions shared by the pages.
function openwinsimp(url, width, height)
{
    window.open(url, "_blank", "width=" + width + ",height=" + height + ",resizable=yes");
}

function openwinsimpscroll(url, width, height)
{
    window.open(url, "_blank", "width=" + width + ",height=" + height + ",resizable=yes,scrollbars=yes");
}
