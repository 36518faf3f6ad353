# Runs the program in an empty folder and counts the address blocks it filled.
cd "$(mktemp -d)"
dotnet run --project "$OLDPWD/src" && soffice --headless --convert-to txt:Text './C:\testMerged.doc'
n=$(grep -cE 'Name [0-9]+$|^[0-9]+ (Random Address|City, LF [0-9]+)$' 'C:\testMerged.txt')
[ "$n" = 15000 ] && echo "1 passed, 0 failed" || { echo "0 passed, 1 failed"; exit 1; }
