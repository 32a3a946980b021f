# Shared by scripts/test.sh and scripts/start.sh: installs what the build, the tests and the
# program need and is missing here (Debian's packages).
cd "$(dirname "${BASH_SOURCE[0]}")/.."
SUDO=$([ "$(id -u)" -eq 0 ] || echo sudo)

instalar_faltantes() {
    local faltan=()
    command -v mono >/dev/null || faltan+=(mono-devel)
    if [ ${#faltan[@]} -gt 0 ]; then
        $SUDO apt-get update
        DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y "${faltan[@]}"
    fi
}
