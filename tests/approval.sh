#!/bin/bash
# Checks the approval page over HTTP, served on db/sample.sql.
url=http://127.0.0.1:8080/approvalpage.aspx
passed=0
failed=0
check() {
    if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL $1: got '$2'"; fi
}
page=$(curl -s --retry 60 --retry-delay 2 --retry-connrefused --max-time 300 "$url?irecno=2&iformid=101")
check reason "$(grep -o '^.*</textarea>' <<< "$page")" '缺少盖章</textarea>'
check script "$(grep -o '<script>.*' <<< "$page")" "<script>iBillRecNo=500;iformid=101;sProGUID='G-1';billUrl=\"bill/order.aspx\";sCheckType='serial';itype='1';urlParms='mode=edit&tab=2';</script>"
check history "$(grep -o '<td>2026[^<]*' <<< "$page" | tr '\n' ' ')" '<td>2026-11-03 09:00:00 <td>2026-11-01 09:00:00 '
page=$(curl -s "$url?irecno=99&iformid=101")
check unknown "$(grep -o '<script>.*' <<< "$page")" "<script>isError=true;\$.messager.alert('错误','单据审批节点或定义已不存在！','error',function(){parent.checkWinClose();});</script>"
page=$(curl -s "$url?irecno=a%22b%5Cc&iformid=101")
check escaped "$(grep -o 'value [^ ]*' <<< "$page" | head -1)" 'value &#39;a&quot;b\\c&#39;'
page=$(curl -s "$url")
check none "$(grep -o '<script>.*' <<< "$page")" ''
echo "$passed passed, $failed failed"
[ $failed = 0 ]
