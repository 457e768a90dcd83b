/*
 * Stand-in for the native simulation engine tsolinterface.dll that the heat-pump program's
 * simulation wrapper (013, TSolInterface) calls through P/Invoke. Own code: a plain hourly
 * energy balance over one year, computed from the input the wrapper writes (the XML merged
 * from the .vm templates: <value name="...">...</value> elements), the system template file
 * (.tpl, key=value lines: which parts the plant has) and the meteo file named in the input.
 *
 * Strings are UTF-16 (LPWStr; Mono passes 16-bit chars on Linux too); message buffers hold
 * 1024 chars. Return values are the codes of TSolErrorCodes (0 = OK).
 *
 * The meteo file (.msd) is read as the model reads it: three 256-byte strings, 13 bytes, then
 * doubles latitude and longitude (degrees, longitude west positive), height (m) and design outdoor
 * temperature (°C); the main-info longitude is written east positive, as MainInfo reads it.
 * When 8760 pairs of doubles (global horizontal irradiance W/m², temperature °C) follow, they
 * are the hourly weather; else the weather is made from the latitude with textbook formulas
 * (yearly and daily temperature waves, solar geometry with a fixed clearness).
 *
 * The heat pump follows its test points (heating at the design flow temperature of the heating
 * system); the brine of ground sources cools with the heat drawn from the ground.
 *
 * Outputs: the simulation-results XML (main-info values, yearly and weekly results by the
 * names the wrapper maps), ergrec.dat (hourly series, tab-separated) beside it, and a CSV of
 * the hourly electricity of the consumers (for the export to the PV program).
 */
#define _GNU_SOURCE
#include <locale.h>
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))
#define MSGCAP 1024
#define HOURS 8760
#define WEEKS 52
#define MAXTP 64

typedef uint16_t wchar16;
typedef unsigned char (*progress_cb)(int day);

enum {
    E_OK = 0, E_UNKNOWN = -1, E_PATH = 101, E_FILE = 102, E_LOAD_SYSTEM = 1001,
    E_CONFIG = 1003, E_METEO = 1009, E_NO_VALUE = 4001, E_DEMAND = 6001, E_NO_NOMINAL = 6005
};

static const double CP_WATER = 4186.0 * 1000.0 / 3600.0; /* Wh/(m³K) */

/* ---------- strings ---------- */

static char *utf8_of(const wchar16 *w)
{
    size_t n = 0;
    while (w && w[n]) n++;
    char *s = malloc(n * 4 + 1), *p = s;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | c >> 6); *p++ = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { *p++ = (char)(0xE0 | c >> 12); *p++ = (char)(0x80 | ((c >> 6) & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
        else { *p++ = (char)(0xF0 | c >> 18); *p++ = (char)(0x80 | ((c >> 12) & 0x3F)); *p++ = (char)(0x80 | ((c >> 6) & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
    }
    *p = 0;
    return s;
}

/* A path as given by the program: backslashes become slashes. */
static char *path_of(const wchar16 *w)
{
    char *s = utf8_of(w);
    for (char *c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

/* UTF-8 text into a UTF-16 buffer of MSGCAP chars (BMP only). */
static void put_text(wchar16 *out, const char *s)
{
    if (!out) return;
    size_t k = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && k + 1 < MSGCAP) {
        uint32_t c = *p++;
        if (c >= 0xE0 && p[0] && p[1]) { c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0 && p[0]) { c = ((c & 0x1F) << 6) | (p[0] & 0x3F); p++; }
        out[k++] = (wchar16)c;
    }
    out[k] = 0;
}

static int fail(wchar16 *err, int code, const char *what, const char *detail)
{
    char msg[2 * MSGCAP + 64];
    snprintf(msg, sizeof msg, "%s%s%s", what, detail ? ": " : "", detail ? detail : "");
    put_text(err, msg);
    return code;
}

static int exists(const char *path, int dir)
{
    struct stat st;
    return stat(path, &st) == 0 && (dir ? S_ISDIR(st.st_mode) : S_ISREG(st.st_mode));
}

static char *read_all(const char *path, long *len)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *b = malloc(n + 1);
    if (fread(b, 1, n, f) != (size_t)n) { free(b); fclose(f); return NULL; }
    b[n] = 0;
    fclose(f);
    if (len) *len = n;
    return b;
}

/* ---------- state of LoadLibraries ---------- */

static char *g_tmp, *g_lang;

/* ---------- input ---------- */

/* The text of the next <value name="NAME">, from *from on (advanced past it), or NULL. */
static const char *value_text(const char *xml, const char *name, const char **from)
{
    char key[160];
    snprintf(key, sizeof key, "name=\"%s\"", name);
    for (const char *p = strstr(from && *from ? *from : xml, key); p; p = strstr(p + 1, key)) {
        const char *lt = p;
        while (lt > xml && *lt != '<') lt--;
        if (strncmp(lt, "<value", 6) != 0) continue;
        const char *gt = strchr(p, '>');
        if (!gt) return NULL;
        if (from) *from = gt + 1;
        return gt + 1;
    }
    return NULL;
}

/* Numbers of a value, separated by ';' ("true"/"false" count 1/0); returns how many. */
static int numbers(const char *text, double *out, int max)
{
    int n = 0;
    const char *p = text;
    while (p && n < max) {
        while (*p == ' ' || *p == '\n' || *p == '\r' || *p == '\t' || *p == ';') p++;
        if (*p == '<' || !*p) break;
        char *end;
        if (strncmp(p, "true", 4) == 0) { out[n++] = 1; p += 4; continue; }
        if (strncmp(p, "false", 5) == 0) { out[n++] = 0; p += 5; continue; }
        double d = strtod(p, &end);
        if (end == p) break;
        out[n++] = d;
        p = end;
    }
    return n;
}

static double num(const char *xml, const char *name, double def)
{
    double d;
    const char *t = value_text(xml, name, NULL);
    return t && numbers(t, &d, 1) == 1 ? d : def;
}

/* key=value of the system template, 0 when absent */
static double tpl_flag(const char *tpl, const char *key)
{
    size_t k = strlen(key);
    for (const char *p = tpl; p && *p; p = strchr(p, '\n'), p = p ? p + 1 : NULL)
        if (strncmp(p, key, k) == 0 && p[k] == '=') return atof(p + k + 1);
    return 0;
}

/* ---------- weather ---------- */

typedef struct { double lat, lon, tnorm; double t[HOURS], g[HOURS]; } meteo_t;

static int read_meteo(const char *path, meteo_t *m)
{
    long len;
    char *b = read_all(path, &len);
    const long head = 3 * 256 + 13;
    if (!b || len < head + 32) { free(b); return 0; }
    double v[4];
    memcpy(v, b + head, sizeof v);
    m->lat = v[0]; m->lon = v[1]; m->tnorm = v[3];
    if (len >= head + 32 + (long)HOURS * 16) {
        for (int h = 0; h < HOURS; h++) {
            memcpy(&m->g[h], b + head + 32 + h * 16, 8);
            memcpy(&m->t[h], b + head + 32 + h * 16 + 8, 8);
        }
    } else {
        double phi = m->lat * M_PI / 180, south = m->lat < 0 ? 182.5 : 0;
        double tmean = 30 - 0.4 * fabs(m->lat), amp = 0.2 * fabs(m->lat);
        for (int h = 0; h < HOURS; h++) {
            int d = h / 24, hour = h % 24;
            m->t[h] = tmean - amp * cos(2 * M_PI * (d - 15 - south) / 365) - 4 * cos(2 * M_PI * (hour - 3) / 24);
            double decl = 23.45 * M_PI / 180 * sin(2 * M_PI * (284 + d) / 365);
            double omega = (hour + 0.5 - 12) * 15 * M_PI / 180;
            double sinalt = sin(phi) * sin(decl) + cos(phi) * cos(decl) * cos(omega);
            m->g[h] = sinalt > 0 ? 0.55 * 1000 * sinalt : 0;
        }
    }
    free(b);
    return 1;
}

/* ---------- heat pump ---------- */

typedef struct { double src, sink, heat, el; } testpoint_t;

/* Heating power (W) and COP at source/sink temperatures (°C): linear in the source temperature
 * between the test points of the nearest sink level, then scaled by half the relative change of
 * the Carnot COP from that level to the sink temperature (real machines follow it only in part). */
static void hp_at(const testpoint_t *tp, int n, double tsrc, double tsink, double *heat, double *cop)
{
    double level = tp[0].sink;
    for (int i = 1; i < n; i++) if (fabs(tp[i].sink - tsink) < fabs(level - tsink)) level = tp[i].sink;
    const testpoint_t *lo = NULL, *hi = NULL;
    for (int i = 0; i < n; i++) {
        if (tp[i].sink != level) continue;
        if (tp[i].src <= tsrc && (!lo || tp[i].src > lo->src)) lo = &tp[i];
        if (tp[i].src >= tsrc && (!hi || tp[i].src < hi->src)) hi = &tp[i];
    }
    if (!lo) lo = hi;
    if (!hi) hi = lo;
    double f = hi->src > lo->src ? (tsrc - lo->src) / (hi->src - lo->src) : 0;
    double q = lo->heat + f * (hi->heat - lo->heat);
    double c = lo->el > 0 && hi->el > 0 ? lo->heat / lo->el + f * (hi->heat / hi->el - lo->heat / lo->el) : 1;
    double carnot_pt = (level + 273.15) / fmax(level - tsrc, 5), carnot = (tsink + 273.15) / fmax(tsink - tsrc, 5);
    *heat = q > 0 ? q : 0;
    *cop = fmax(1, c * (1 + 0.5 * (carnot / carnot_pt - 1)));
}

/* ---------- results ---------- */

enum { SUM, RATIO, MEAN };
typedef struct { const char *name, *unit; int kind; double yb, yr, wb[WEEKS], wr[WEEKS]; } result_t;

enum {
    R_GLOB, R_JAZ, R_JAZ_WPA, R_JAZ_ES, R_WP_HEAT, R_WP_EL, R_WP_EL_TARIF, R_AUX_WQ, R_AUX_TARIF,
    R_BOILER, R_BOILER_FUEL, R_ZUSATZ, R_ZUSATZ_TARIF, R_TWW, R_HKHT, R_HKNT, R_SK_PUMP, R_SRC_PUMP,
    R_T_GROUND, R_T_COLLECTOR, R_T_SOLE_IN, R_T_SOLE_OUT, R_T_AIR_IN, R_T_AIR_OUT, R_T_WATER_IN, R_T_WELL,
    R_DECK, R_DECK_TWW, R_DECK_HZG, R_NUTZ, R_PIPE_IN, R_PIPE_OUT, R_CIRC, R_STORE1, R_STORE2,
    R_SOLAR, R_PV, R_COUNT
};

static const result_t result_names[R_COUNT] = {
    {"Globalstrahlung", "kWh/m^2", SUM}, {"JAZ", "-", RATIO}, {"JAZ-WPA", "-", RATIO}, {"JAZ-ES", "-", RATIO},
    {"E-WP abgeg", "kWh", SUM}, {"E-WP Elek", "kWh", SUM}, {"E-WP E-Tarif Elek", "kWh", SUM},
    {"Hilfsenergie WQ", "kWh", SUM}, {"Hilfsenergie E-Tarif", "kWh", SUM}, {"E-Kessel", "kWh", SUM},
    {"E-Kessel Brennstoff", "kWh", SUM}, {"E-WP Zusatz", "kWh", SUM}, {"E-WP Zusatz E-Tarif", "kWh", SUM},
    {"E-TWW", "kWh", SUM}, {"E-HKHT", "kWh", SUM}, {"E-HKNT", "kWh", SUM}, {"E-SK-Pumpe", "kWh", SUM},
    {"E-StrMasch Wq", "kWh", SUM}, {"T-Erdreich", "°C", MEAN}, {"T-Erdkollektor", "°C", MEAN},
    {"Temp. Sole-In", "°C", MEAN}, {"Temp. Sole-Out", "°C", MEAN}, {"Temp. Luft-In", "°C", MEAN},
    {"Temp. Luft-Out", "°C", MEAN}, {"Temp. Quelle-In", "°C", MEAN}, {"Brunnentemp.", "°C", MEAN},
    {"Deckung-Gesamt", "-", RATIO}, {"Deckung-TWW", "-", RATIO}, {"Deckung-Hzg", "-", RATIO},
    {"Nutzungsgrad", "-", RATIO}, {"Rohrverluste-Innen", "kWh", SUM}, {"Rohrverluste-Aussen", "kWh", SUM},
    {"Verluste-Zirkulation", "kWh", SUM}, {"Verluste-1.Speicher", "kWh", SUM}, {"Verluste-2.Speicher", "kWh", SUM},
    {"Energie UAnlage", "kWh", SUM}, {"E-PV", "kWh", SUM},
};

enum { S_TOUT, S_GLOB, S_WP_EL, S_AUX, S_SRC_PUMP, S_WP_HEAT, S_SK_PUMP, S_SOLAR, S_COUNT };

typedef struct {
    result_t r[R_COUNT];
    int used[R_COUNT];
    double series[S_COUNT][HOURS];
    int solar;
    /* main-info values */
    double lat, lon, e_tww_nom, tkw_feb, tkw_aug, circ_flow, circ_loss, p_heat, e_demand,
        irr_collector, pump_minutes, deck, deck_tww, deck_hzg, theta_sc_min, p_src_max;
    char missing[512];
    char message[256];
} run_t;

static void add(run_t *s, int r, int hour, double base, double related)
{
    int w = hour / 168;
    if (w >= WEEKS) w = WEEKS - 1;
    s->used[r] = 1;
    s->r[r].yb += base; s->r[r].yr += related;
    s->r[r].wb[w] += base; s->r[r].wr[w] += related;
}

/* ---------- the balance ---------- */

static int simulate(const char *tpl, const char *cfg, const char *cfgdir, progress_cb cb, run_t *s, wchar16 *err)
{
    memcpy(s->r, result_names, sizeof result_names);

    /* weather */
    const char *mt = value_text(cfg, "Meteodatei", NULL);
    char mname[512] = "", mpath[1200];
    if (mt) sscanf(mt, " %511[^<]", mname);
    for (char *c = mname; *c; c++) if (*c == '\\') *c = '/';
    snprintf(mpath, sizeof mpath, "%s%s%s", mname[0] == '/' ? "" : cfgdir, mname[0] == '/' ? "" : "/", mname);
    if (!exists(mpath, 0) && g_tmp && mname[0] != '/') snprintf(mpath, sizeof mpath, "%s/%s", g_tmp, mname);
    meteo_t *m = calloc(1, sizeof *m);
    if (!mname[0] || !read_meteo(mpath, m)) { free(m); return fail(err, E_METEO, "Wetterdatei nicht gefunden oder ungueltig", mpath); }
    s->lat = num(cfg, "Breitengrad", m->lat * M_PI / 180);
    s->lon = num(cfg, "Laengengrad", m->lon * M_PI / 180);

    /* heating demand (model values in SI: K, W, J) */
    int mode = (int)num(cfg, "Bedarfseingabe", 0);
    double troom = num(cfg, "Rauminnentemperatur", 293.15) - 273.15;
    double tlimit = num(cfg, "Heizgrenztemperatur", 288.15) - 273.15;
    double tnorm = num(cfg, "Normaussentemperatur", m->tnorm + 273.15) - 273.15;
    double pheat = num(cfg, "Heizlast", -1), qyear = num(cfg, "Jahressumme", 0) / 3600.0;
    double monthly[12] = {0}, days[365];
    const char *t = value_text(cfg, "Monatswerte", NULL);
    if (t) numbers(t, monthly, 12);
    int ndays = (t = value_text(cfg, "Betriebstage", NULL)) ? numbers(t, days, 365) : 0;
    for (int d = ndays; d < 365; d++) days[d] = 1;
    if (mode == 0 && pheat < 0) strcat(s->missing, "Heizlast;");
    if (!value_text(cfg, "Pruefpunkt", NULL)) strcat(s->missing, "Pruefpunkt;");
    if (s->missing[0]) { free(m); return fail(err, E_NO_VALUE, "Eingabewerte fehlen", s->missing); }

    static const int month_start[13] = {0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365};
    double *qh = calloc(HOURS, sizeof *qh), *qw = calloc(HOURS, sizeof *qw), wsum = 0, wmonth[12] = {0};
    for (int h = 0; h < HOURS; h++) {
        double w = days[h / 24] > 0 && m->t[h] < tlimit ? (tlimit - m->t[h]) / fmax(troom - tnorm, 1) : 0;
        qh[h] = w;
        wsum += w;
        for (int k = 0; k < 12; k++) if (h / 24 < month_start[k + 1]) { wmonth[k] += w; break; }
    }
    if (mode == 1) pheat = wsum > 0 ? qyear / wsum : 0;
    for (int h = 0; h < HOURS; h++) {
        int k = 0;
        while (h / 24 >= month_start[k + 1]) k++;
        qh[h] = mode == 2 ? (wmonth[k] > 0 ? monthly[k] / 3600.0 * qh[h] / wmonth[k] : monthly[k] / 3600.0 / ((month_start[k + 1] - month_start[k]) * 24))
                          : pheat * qh[h];
    }
    if (mode == 2) { double q = 0; for (int k = 0; k < 12; k++) q += monthly[k] / 3600.0; pheat = wsum > 0 ? q / wsum : 0; }
    if (pheat <= 0) { free(m); free(qh); free(qw); return fail(err, E_DEMAND, "Der Heizwaermebedarf ist ungueltig", NULL); }
    s->p_heat = pheat;
    double antnt = num(cfg, "AnteilNT", 0);
    double tflow = (antnt >= 0.999 ? num(cfg, "TVorlaufNT", 308.15) : num(cfg, "TVorlaufHT", 328.15)) - 273.15;

    /* hot water (m³/day, K) */
    int dhw = tpl_flag(tpl, "hot-water") > 0;
    double vday = num(cfg, "VerbrauchBekannt", 1) > 0 ? num(cfg, "Tagesverbrauch", 0) : num(cfg, "AnzahlPersonen", 0) * num(cfg, "TagesverbrauchProPerson", 0);
    double tset = num(cfg, "T_soll", 323.15) - 273.15;
    s->tkw_feb = num(cfg, "T_KW_Februar", 283.15) - 273.15;
    s->tkw_aug = num(cfg, "T_KW_August", 287.15) - 273.15;
    double circ_w = num(cfg, "Zirkulation", 0) > 0
        ? num(cfg, "Zirk_Laenge", 0) * num(cfg, "Zirk_SpezVerluste", 0) * fmax(tset + 273.15 - num(cfg, "T_Umgebung", 293.15), 0) : 0;
    int circ_from = (int)num(cfg, "Zirk_BetriebAnfang", 6), circ_to = (int)num(cfg, "Zirk_BetriebEnde", 22);
    double circ_spread = num(cfg, "Zirk_Spreizung", 5);
    if (!dhw) vday = circ_w = 0;
    s->circ_flow = circ_w > 0 ? circ_w / (CP_WATER * 3600.0 * fmax(circ_spread, 1)) : 0;
    for (int d = 0; d < 365; d++) {
        double tcold = (s->tkw_feb + s->tkw_aug) / 2 - (s->tkw_aug - s->tkw_feb) / 2 * cos(2 * M_PI * (d - 45) / 365);
        double q = vday * CP_WATER * fmax(tset - tcold, 0);
        s->e_tww_nom += q * 3600;
        for (int hour = 6; hour < 22; hour++) qw[d * 24 + hour] = q / 16;
    }

    /* heat pump, heat source, second generator, storage, collector, PV, tariffs */
    testpoint_t tp[MAXTP];
    int ntp = 0;
    const char *from = NULL;
    while (ntp < MAXTP && (t = value_text(cfg, "Pruefpunkt", &from))) {
        double v[4];
        if (numbers(t, v, 4) == 4 && v[2] > 0 && v[3] > 0) { tp[ntp].src = v[0]; tp[ntp].sink = v[1]; tp[ntp].heat = v[2]; tp[ntp].el = v[3]; ntp++; }
    }
    if (ntp == 0) { free(m); free(qh); free(qw); return fail(err, E_NO_NOMINAL, "Die Waermepumpe hat keinen gueltigen Pruefpunkt", NULL); }
    double srcpump = num(cfg, "LeistungQuellenpumpe", 0);
    int srctype = (int)num(cfg, "Quellentyp", 0);
    double tsrc_given = num(cfg, "Quellentemperatur", 283.15) - 273.15;
    int mode_op = (int)num(cfg, "Betriebsweise", 1);
    double toff = num(cfg, "AbschalttemperaturWP", 0) - 273.15;
    int alternative = mode_op == 4 || mode_op == 5 || mode_op == 7 || mode_op == 8;
    int boiler = tpl_flag(tpl, "boiler") > 0 && mode_op >= 6;
    double boiler_eta = num(cfg, "KesselNutzungsgrad", 0.9);
    double store_loss[2] = { num(cfg, "Speicherverlust1", 0), num(cfg, "Speicherverlust2", 0) };
    int collector = tpl_flag(tpl, "collector") > 0 && num(cfg, "Kollektorflaeche", 0) > 0;
    int solar_heating = tpl_flag(tpl, "solar-heating") > 0;
    double area = num(cfg, "Kollektorflaeche", 0), eta0 = num(cfg, "Eta0", 0.8), a1 = num(cfg, "A1", 3.5), a2 = num(cfg, "A2", 0.015);
    double skpump = num(cfg, "LeistungKollkreispumpe", 0), pipe_in = num(cfg, "RohrlaengeInnen", 0), pipe_out = num(cfg, "RohrlaengeAussen", 0);
    double pv_peak = num(cfg, "PvLeistung", 0);
    int two_tariffs = num(cfg, "MitHochNiedertarif", 0) > 0;
    double ht_from = num(cfg, "HochtarifBeginn", 0), ht_to = num(cfg, "HochtarifEnde", 86400); /* seconds of the day */
    double block[3][3];
    for (int k = 0; k < 3; k++) {
        char name[32];
        snprintf(name, sizeof name, "Sperrzeit%d", k + 1);
        t = value_text(cfg, name, NULL);
        if (!t || numbers(t, block[k], 3) != 3) block[k][0] = 0;
    }
    double tyear = 0;
    for (int h = 0; h < HOURS; h++) tyear += m->t[h] / HOURS;

    s->solar = collector;
    s->theta_sc_min = 1e9;
    double cooling = 0; /* K, of the ground around the borehole or collector by the heat drawn */
    double q_tww = 0, q_sol_tww = 0, q_sol_hzg = 0, q_hzg = 0, aux_heat = 0;
    /* presimulation (minutes, read as 014's progress presenter reads them): the days before the year, taken from
       its end, bring the ground to temperature; the callback counts them before the days of the year, and what they
       summed up is dropped when the year begins */
    int pre = (int)(num(cfg, "Vorsimulationszeit", 0) / 1440);
    run_t *year = malloc(sizeof *year);
    memcpy(year, s, sizeof *s);
    for (int i = -pre * 24; i < HOURS; i++) {
        int h = (i % HOURS + HOURS) % HOURS, d = h / 24, hour = h % 24;
        if (i == 0) { memcpy(s, year, sizeof *s); q_tww = q_sol_tww = q_sol_hzg = q_hzg = aux_heat = 0; }
        if (hour == 0 && cb && !cb(pre + i / 24 + 1)) { free(m); free(qh); free(qw); free(year); return fail(err, E_UNKNOWN, "Simulation abgebrochen", NULL); }
        double tout = m->t[h], g = m->g[h];
        add(s, R_GLOB, h, g / 1000, 0);
        s->series[S_TOUT][h] = tout;
        s->series[S_GLOB][h] = g / 1000;
        int nt = !two_tariffs || hour * 3600.0 < ht_from || hour * 3600.0 >= ht_to;

        /* losses that the generators must cover too */
        double need_w = qw[h], need_h = qh[h];
        double circ = circ_w > 0 && hour >= circ_from && hour <= circ_to ? circ_w : 0;
        add(s, R_CIRC, h, circ / 1000, 0);
        s->circ_loss += circ * 3600;
        for (int k = 0; k < 2; k++) {
            double loss = store_loss[k] * fmax((dhw ? tset : tflow) - 20, 0) / 45;
            add(s, k ? R_STORE2 : R_STORE1, h, loss / 1000, 0);
            if (dhw) need_w += loss; else need_h += loss;
        }
        need_w += circ;
        q_tww += qw[h];
        q_hzg += qh[h];
        add(s, R_TWW, h, qw[h] / 1000, 0);
        add(s, R_HKNT, h, qh[h] * antnt / 1000, 0);
        add(s, R_HKHT, h, qh[h] * (1 - antnt) / 1000, 0);
        s->e_demand += qh[h] * 3600;

        /* solar collector: hot water first, then heating where the plant feeds it */
        double sol = 0, sol_w = 0, sol_h = 0;
        if (collector) {
            double tcol = (s->tkw_feb + s->tkw_aug) / 2 + 15;
            s->irr_collector += area * g;
            if (g > 50) {
                double dt = tcol - tout, eta = eta0 - a1 * dt / g - a2 * dt * dt / g;
                sol = eta > 0 ? area * g * eta : 0;
            }
            if (sol > 0) {
                sol_w = fmin(sol, need_w);
                sol_h = solar_heating ? fmin(sol - sol_w, need_h) : 0;
                add(s, R_SK_PUMP, h, skpump / 1000, 0);
                s->series[S_SK_PUMP][h] = skpump / 1000;
                s->pump_minutes += 60;
                add(s, R_PIPE_IN, h, pipe_in * 10 / 1000, 0);
                add(s, R_PIPE_OUT, h, pipe_out * 10 / 1000, 0);
            }
            add(s, R_SOLAR, h, (sol_w + sol_h) / 1000, 0);
            add(s, R_NUTZ, h, sol_w + sol_h, area * g);
            s->series[S_SOLAR][h] = (sol_w + sol_h) / 1000;
            q_sol_tww += sol_w;
            q_sol_hzg += sol_h;
            need_w -= sol_w;
            need_h -= sol_h;
        }
        if (pv_peak > 0) add(s, R_PV, h, pv_peak * g / 1000 * 0.8 / 1000, 0);

        /* heat source temperature */
        double tsrc = srctype == 1 ? tout : tsrc_given;
        if (srctype == 2) {
            double td = 0;
            for (int k = 0; k < 24; k++) td += m->t[d * 24 + k] / 24;
            tsrc = tyear + 0.4 * (td - tyear) - 2;
        }
        /* ground sources: the brine comes back 5 K below the ground while heat is drawn, and lower as the ground cools */
        if (srctype == 0 || srctype == 2) tsrc -= cooling + (need_w + need_h > 0 ? 5 : 0);
        if (tsrc < s->theta_sc_min) s->theta_sc_min = tsrc; /* the lowest source inlet temperature of the year */

        /* heat pump: hot water first, then heating at the design flow temperature, within one hour of running time */
        int blocked = alternative && tout < toff;
        for (int k = 0; k < 3; k++)
            if (block[k][0] > 0 && hour * 3600.0 >= block[k][1] && hour * 3600.0 < block[k][2]) blocked = 1;
        double hp_w = 0, hp_h = 0, el = 0, run = 0;
        if (!blocked) {
            double pw, copw, ph, coph;
            hp_at(tp, ntp, tsrc, tset + 5, &pw, &copw);
            hp_at(tp, ntp, tsrc, tflow, &ph, &coph);
            hp_w = pw > 0 ? fmin(need_w, pw) : 0;
            run = pw > 0 ? hp_w / pw : 0;
            hp_h = ph > 0 ? fmin(need_h, ph * (1 - run)) : 0;
            run += ph > 0 ? hp_h / ph : 0;
            el = hp_w / copw + hp_h / coph;
            double src_power = hp_w + hp_h - el;
            if (src_power > s->p_src_max) s->p_src_max = src_power;
        }
        /* the ground cools by up to 15 K under steady full running, following the heat drawn over ten days */
        cooling += (15 * run - cooling) / 240;
        double pump = srcpump * run;
        double rest = fmax(need_w - hp_w, 0) + fmax(need_h - hp_h, 0);
        aux_heat += rest;
        add(s, R_WP_HEAT, h, (hp_w + hp_h) / 1000, 0);
        add(s, R_WP_EL, h, el / 1000, 0);
        add(s, R_WP_EL_TARIF, h, nt ? el / 1000 : 0, 0);
        add(s, R_AUX_WQ, h, pump / 1000, 0);
        add(s, R_SRC_PUMP, h, pump / 1000, 0);
        add(s, R_AUX_TARIF, h, nt ? (pump + (sol > 0 ? skpump : 0)) / 1000 : 0, 0);
        add(s, R_JAZ, h, hp_w + hp_h, el);
        if (boiler) {
            add(s, R_BOILER, h, rest / 1000, 0);
            add(s, R_BOILER_FUEL, h, rest / boiler_eta / 1000, 0);
            add(s, R_JAZ_WPA, h, hp_w + hp_h, el + pump);
        } else {
            add(s, R_ZUSATZ, h, rest / 1000, 0);
            add(s, R_ZUSATZ_TARIF, h, nt ? rest / 1000 : 0, 0);
            add(s, R_JAZ_WPA, h, hp_w + hp_h + rest, el + pump + rest);
            s->series[S_AUX][h] = rest / 1000;
        }
        add(s, R_JAZ_ES, h, hp_w + hp_h + (boiler ? 0 : rest) + sol_w + sol_h, el + pump + (boiler ? 0 : rest) + (sol > 0 ? skpump : 0));
        s->series[S_WP_EL][h] = el / 1000;
        s->series[S_SRC_PUMP][h] = pump / 1000;
        s->series[S_WP_HEAT][h] = (hp_w + hp_h) / 1000;

        /* source temperatures by source type */
        double cooled = run > 0 ? 3 : 0;
        if (srctype == 1) { add(s, R_T_AIR_IN, h, tsrc, 1); add(s, R_T_AIR_OUT, h, tsrc - 2 * cooled, 1); }
        else if (srctype == 3) { add(s, R_T_WATER_IN, h, tsrc, 1); add(s, R_T_WELL, h, tsrc - cooled, 1); }
        else {
            add(s, srctype == 2 ? R_T_COLLECTOR : R_T_GROUND, h, tsrc + 2, 1);
            add(s, R_T_SOLE_IN, h, tsrc, 1);
            add(s, R_T_SOLE_OUT, h, tsrc - cooled, 1);
        }
        if (collector) {
            add(s, R_DECK_TWW, h, sol_w, qw[h]);
            add(s, R_DECK_HZG, h, sol_h, qh[h]);
            add(s, R_DECK, h, sol_w + sol_h, qw[h] + qh[h]);
        }
    }
    s->deck_tww = q_tww > 0 ? q_sol_tww / q_tww : 0;
    s->deck_hzg = q_hzg > 0 ? q_sol_hzg / q_hzg : 0;
    s->deck = q_tww + q_hzg > 0 ? (q_sol_tww + q_sol_hzg) / (q_tww + q_hzg) : 0;
    if (q_tww + q_hzg > 0 && aux_heat / (q_tww + q_hzg) > 0.1)
        snprintf(s->message, sizeof s->message, "%s deckt %.0f %% des Waermebedarfs", boiler ? "Der Kessel" : "Der Zusatzheizer",
                 100 * aux_heat / (q_tww + q_hzg));
    free(m); free(qh); free(qw); free(year);
    return E_OK;
}

/* ---------- writers ---------- */

static void write_results_xml(FILE *f, const run_t *s, int with_results)
{
    fprintf(f, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<simulation-results xmlns=\"urn:tsol-simulation-results-1.0\">\n");
    fprintf(f, " <post-simulation-check-messages>");
    if (s->message[0]) fprintf(f, "<message>%s</message>", s->message);
    fprintf(f, "</post-simulation-check-messages>\n");
    fprintf(f, " <input-reader-messages><parameters-missing>");
    for (const char *p = s->missing; *p;) {
        const char *e = strchr(p, ';');
        fprintf(f, "<parameter><path>%.*s</path><error-code>%d</error-code><error-message>Wert fehlt</error-message></parameter>",
                (int)(e - p), p, E_NO_VALUE);
        p = e + 1;
    }
    fprintf(f, "</parameters-missing><parameters-not-read/><parameters-with-errors/></input-reader-messages>\n <main-info>\n");
    const struct { const char *name, *unit; double v; } info[] = {
        {"Laengengrad", "rad", -s->lon}, {"Breitengrad", "rad", s->lat}, {"E-TWWynom", "J", s->e_tww_nom},
        {"Kaltwassertemp. Feb.", "°C", s->tkw_feb}, {"Kaltwassertemp. August", "°C", s->tkw_aug},
        {"Zirkulationsvolumenstrom", "m^3/s", s->circ_flow}, {"Zirkulationsverluste", "J", s->circ_loss},
        {"Berechneter P-Heiz", "W", s->p_heat}, {"E-EA-Abgabe", "J", s->e_demand},
        {"Einstrahlung auf Kollektorflaeche", "Wh", s->irr_collector}, {"Volllaststd. Solarkreispumpe", "min", s->pump_minutes},
        {"Deckung-Gesamt", "-", s->deck}, {"Deckung-TWW", "-", s->deck_tww}, {"Deckung-Hzg", "-", s->deck_hzg},
        {"Theta-SC-In-Min", "°C", s->theta_sc_min}, {"Max. Leistung WP-Quelle", "W", s->p_src_max},
    };
    for (size_t i = 0; i < sizeof info / sizeof info[0]; i++)
        fprintf(f, "  <value name=\"%s\" unit=\"%s\">%.10g</value>\n", info[i].name, info[i].unit, info[i].v);
    fprintf(f, " </main-info>\n <results>\n");
    for (int i = 0; with_results && i < R_COUNT; i++) {
        const result_t *r = &s->r[i];
        if (!s->used[i]) continue;
        int mean = r->kind == MEAN;
        /* sums and means have no related value (0): the wrapper then takes the base value */
        fprintf(f, "  <result name=\"%s\" unit=\"%s\">\n   <yearly><base>%.10g</base><related>%.10g</related></yearly>\n   <weekly><base>",
                r->name, r->unit, mean && r->yr ? r->yb / r->yr : r->yb, r->kind == RATIO ? r->yr : 0.0);
        for (int w = 0; w < WEEKS; w++) fprintf(f, "%s%.10g", w ? ";" : "", mean && r->wr[w] ? r->wb[w] / r->wr[w] : r->wb[w]);
        fprintf(f, "</base><related>");
        for (int w = 0; w < WEEKS; w++) fprintf(f, "%s%.10g", w ? ";" : "", r->kind == RATIO ? r->wr[w] : 0.0);
        fprintf(f, "</related></weekly>\n  </result>\n");
    }
    fprintf(f, " </results>\n</simulation-results>\n");
}

static int write_ergrec(const char *path, const run_t *s)
{
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    static const struct { const char *group, *name, *unit; int series; } cols[] = {
        {"Allgemein", "Aussentemperatur", "°C", S_TOUT}, {NULL, "Globalstrahlung", "kWh/m²", S_GLOB},
        {"GRUPPE_ID_WAERMEPUMPE", "RESULT_ID_ENERGIE_WP_ELEK", "kWh", S_WP_EL}, {NULL, "RESULT_ID_ENERGIE_ZUSATZHEIZER", "kWh", S_AUX},
        {NULL, "RESULT_ID_ENERGIE_QUELLENPUMPEN", "kWh", S_SRC_PUMP}, {NULL, "Waermemenge Waermepumpe", "kWh", S_WP_HEAT},
        {"GRUPPE_ID_ANLAGE", "RESULT_ID_ENERGIE_SOLARKREISPUMPE", "kWh", S_SK_PUMP}, {"GRUPPE_ID_KOLLEKTORFELD", "Solarertrag", "kWh", S_SOLAR},
    };
    int ncols = s->solar ? 8 : 6;
    fprintf(f, "Ergebnisdatei der Simulation\nDELETD-COMMENT\n");
    for (int c = 0; c < ncols; c++) {
        if (cols[c].group) fprintf(f, "\"%s\"\n", cols[c].group);
        fprintf(f, ":%s\n", cols[c].name);
    }
    fprintf(f, "END TITLE\nT?dstd\tDatum");
    for (int c = 0; c < ncols; c++) fprintf(f, "\t%s", cols[c].name);
    fprintf(f, "\nNO;DateTime\t");
    for (int c = 0; c < ncols; c++) fprintf(f, "\tS%d", c + 1);
    fprintf(f, "\n;;s\t");
    for (int c = 0; c < ncols; c++) fprintf(f, "\t%s", cols[c].unit);
    fprintf(f, "\n;;;\t");
    for (int c = 0; c < ncols; c++) fprintf(f, "\t%s", cols[c].series == S_TOUT ? "Temperatur" : "Energie");
    fprintf(f, "\n");
    static const int month_start[13] = {0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365};
    for (int h = 0; h < HOURS; h++) {
        int d = h / 24, k = 0;
        while (d >= month_start[k + 1]) k++;
        fprintf(f, "%d\t%02d.%02d. %02d:00", h + 1, d - month_start[k] + 1, k + 1, h % 24);
        for (int c = 0; c < ncols; c++) fprintf(f, "\t%.6g", s->series[cols[c].series][h]);
        fprintf(f, "\n");
    }
    fclose(f);
    return 1;
}

/* The hourly electricity of the consumers, as the program's export for the PV program reads it:
 * ';'-separated, code page 1250; a name line, a unit line, a line of meter categories (the
 * series the export picks by name), a label line, the start time, then one line per hour. */
static int write_csv(const char *path, const run_t *s)
{
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    static const struct { const char *name, *meter, *label; int series; } cols[] = {
        {"E-WP Elek", "WMZ_Heizung", "Waermepumpe", S_WP_EL}, {"E-WP Zusatz", "WMZ_Heizstab", "Heizstab", S_AUX},
        {"E-StrMasch Wq", "WMZ_Brunnen", "Quellenpumpe", S_SRC_PUMP}, {"E-SK-Pumpe", "WMZ_Solarkreis", "Solarkreispumpe", S_SK_PUMP},
    };
    const int n = sizeof cols / sizeof cols[0];
    fprintf(f, "Name");
    for (int c = 0; c < n; c++) fprintf(f, ";%s", cols[c].name);
    fprintf(f, "\nEinheit");
    for (int c = 0; c < n; c++) fprintf(f, ";kWh");
    fprintf(f, "\nKategorie");
    for (int c = 0; c < n; c++) fprintf(f, ";%s", cols[c].meter);
    fprintf(f, "\nStunde");
    for (int c = 0; c < n; c++) fprintf(f, ";%s", cols[c].label);
    fprintf(f, "\nStart;01.01. 00:00\n");
    for (int h = 0; h < HOURS; h++) {
        fprintf(f, "%d", h + 1);
        for (int c = 0; c < n; c++) fprintf(f, ";%.9g", s->series[cols[c].series][h]);
        fprintf(f, "\n");
    }
    fclose(f);
    return 1;
}

/* ---------- one call: read the inputs, run, write ---------- */

static int run_call(const wchar16 *wtpl, const wchar16 *wcfg, const wchar16 *wxml, const wchar16 *wcsv,
                    const wchar16 *wsave, progress_cb cb, int with_results, wchar16 *err)
{
    locale_t c_locale = newlocale(LC_ALL_MASK, "C", (locale_t)0), old = uselocale(c_locale);
    char *tplpath = path_of(wtpl), *cfgpath = path_of(wcfg), *xmlpath = path_of(wxml);
    char *tpl = NULL, *cfg = NULL;
    run_t *s = calloc(1, sizeof *s);
    int code;
    if (!tplpath[0])
        code = fail(err, 1007, "Kein Systemtemplate angegeben", NULL);
    else if (!(tpl = read_all(tplpath, NULL)))
        code = fail(err, E_LOAD_SYSTEM, "Das Systemtemplate kann nicht geladen werden", tplpath);
    else if (!(cfg = read_all(cfgpath, NULL)) || !strstr(cfg, "<tsol-config"))
        code = fail(err, E_CONFIG, "Fehler beim Laden der XML-Konfiguration", cfgpath);
    else {
        char *dir = strdup(cfgpath), *slash = strrchr(dir, '/');
        if (slash) *slash = 0; else strcpy(dir, ".");
        code = simulate(tpl, cfg, dir, cb, s, err);
        free(dir);
    }
    if ((code == E_OK || code == E_NO_VALUE) && xmlpath[0]) {
        FILE *f = fopen(xmlpath, "w");
        if (!f) code = fail(err, E_PATH, "Die Ergebnisdatei kann nicht geschrieben werden", xmlpath);
        else { write_results_xml(f, s, with_results && code == E_OK); fclose(f); }
    }
    if (code == E_OK && with_results) {
        char *dir = strdup(xmlpath), *slash = strrchr(dir, '/'), erg[1200];
        if (slash) *slash = 0; else strcpy(dir, ".");
        snprintf(erg, sizeof erg, "%s/ergrec.dat", dir);
        if (!write_ergrec(erg, s)) code = fail(err, E_PATH, "ergrec.dat kann nicht geschrieben werden", erg);
        free(dir);
        char *csv = wcsv ? path_of(wcsv) : strdup(""), *save = wsave ? path_of(wsave) : strdup("");
        FILE *f;
        if (csv[0] && !write_csv(csv, s)) code = fail(err, E_PATH, "Die CSV-Datei kann nicht geschrieben werden", csv);
        if (save[0] && (f = fopen(save, "w"))) { fputs(tpl, f); fclose(f); }
        free(csv); free(save);
    }
    if (code == E_OK) put_text(err, "");
    free(tpl); free(cfg); free(tplpath); free(cfgpath); free(xmlpath); free(s);
    uselocale(old);
    freelocale(c_locale);
    return code;
}

/* ---------- entry points ---------- */

EXPORT int LoadLibraries(const wchar16 *execPath, const wchar16 *dllPath, const wchar16 *tmpPath, const wchar16 *unitsFile,
                         const wchar16 *meteoPath, const wchar16 *textDomainPath, const wchar16 *translatedTexts,
                         wchar16 *err, const wchar16 *fuelDb)
{
    char *dirs[3] = { path_of(execPath), path_of(dllPath), path_of(tmpPath) }, *units = path_of(unitsFile);
    int code = E_OK;
    for (int i = 0; i < 3 && code == E_OK; i++)
        if (!exists(dirs[i], 1)) code = fail(err, E_PATH, "Verzeichnis nicht vorhanden", dirs[i]);
    if (code == E_OK && !exists(units, 0)) code = fail(err, E_FILE, "Datei nicht vorhanden", units);
    if (code == E_OK) {
        free(g_tmp);
        g_tmp = strdup(dirs[2]);
        put_text(err, "");
    }
    for (int i = 0; i < 3; i++) free(dirs[i]);
    free(units);
    return code;
}

EXPORT int FreeLibraries(wchar16 *err)
{
    free(g_tmp);
    g_tmp = NULL;
    put_text(err, "");
    return E_OK;
}

EXPORT void ChangeLanguageTo(const wchar16 *code)
{
    free(g_lang);
    g_lang = utf8_of(code);
}

/* The engine holds no translations of its own names: a text comes back as it is. */
EXPORT void LocalizeString(const wchar16 *original, wchar16 *out)
{
    size_t k = 0;
    while (original && original[k] && k + 1 < MSGCAP) { out[k] = original[k]; k++; }
    out[k] = 0;
}

EXPORT int BuildInitializedMainInfo(const wchar16 *tpl, const wchar16 *config, const wchar16 *resultFile, wchar16 *err)
{
    return run_call(tpl, config, resultFile, NULL, NULL, NULL, 0, err);
}

EXPORT int CheckSystem(const wchar16 *tpl, const wchar16 *config, const wchar16 *resultFile, wchar16 *err)
{
    return run_call(tpl, config, resultFile, NULL, NULL, NULL, 0, err);
}

EXPORT int SimulateSystem(progress_cb cb, const wchar16 *tpl, const wchar16 *config, const wchar16 *xmlOut,
                          const wchar16 *csvOut, const wchar16 *saveSystem, wchar16 *err)
{
    return run_call(tpl, config, xmlOut, csvOut, saveSystem, cb, 1, err);
}
