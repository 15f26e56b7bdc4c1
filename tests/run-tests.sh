#!/bin/bash
# Builds the solution, then runs each test class in a test host of its own, so that Windows Forms
# state (open dialogs, timers, settings) cannot pass from one class to the next; prints the totals.
cd "$(dirname "$0")/.."
dotnet build Lormezo.sln -v q -nologo || exit 1
passed=0; failed=0
for class in $(grep -ho "public class [A-Za-z]*Tests\b" tests/Lormezo.Tests/*.cs | awk '{print $3}' | sort); do
	out=$(timeout 600 dotnet test tests/Lormezo.Tests/Lormezo.Tests.csproj --no-build --filter "FullyQualifiedName~Lormezo.Tests.$class." 2>&1)
	code=$?
	echo "$out" | grep -E -A3 "Error Message|Passed!|Failed!" | grep -v "^\s*at " | head -30
	p=$(echo "$out" | grep -oE "Passed: +[0-9]+" | grep -oE "[0-9]+" | tail -1)
	f=$(echo "$out" | grep -oE "Failed: +[0-9]+" | grep -oE "[0-9]+" | tail -1)
	passed=$((passed + ${p:-0}))
	if [ $code -ne 0 ] && [ "${f:-0}" = 0 ]; then f=1; echo "$class: test host ended with $code"; fi
	failed=$((failed + ${f:-0}))
done
echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
