/*
 * Stand-in for Windows' msi.dll, built into msi.dll.so by README's install step.
 * It exports the msi.dll functions that src/Compiler/WindowsNativeMethods.cs declares and does
 * their work through Debian's libmsi (the library of msitools). Strings marshalled with
 * CharSet.Unicode arrive as UTF-16, the others as UTF-8.
 * MsiEnableUIPreview and MsiPreviewDialog have no libmsi counterpart: a plain stand-in for
 * Windows' dialog preview prints the dialog's row and its controls read from the database.
 */
#include <libmsi.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

#define ERROR_SUCCESS 0u
#define ERROR_INVALID_HANDLE 6u
#define ERROR_OPEN_FAILED 110u
#define ERROR_BAD_QUERY_SYNTAX 1615u
#define ERROR_FUNCTION_FAILED 1627u

enum kind { DATABASE, VIEW, RECORD, PREVIEW };

typedef struct {
    enum kind kind;
    GObject *object;    /* LibmsiDatabase, LibmsiQuery or LibmsiRecord */
    char *path;         /* a database's file, reopened after each commit */
    void *database;     /* a preview's database handle */
} handle;

static handle *new_handle(enum kind kind, gpointer object)
{
    handle *h = g_new0(handle, 1);
    h->kind = kind;
    h->object = object;
    return h;
}

static unsigned failed(GError *error, unsigned code)
{
    fprintf(stderr, "msi.dll: %s\n", error ? error->message : "failed");
    g_clear_error(&error);
    return code;
}

static char *utf8(const gunichar2 *text)
{
    return g_utf16_to_utf8(text, -1, NULL, NULL, NULL);
}

/* szPersist names the file the database is written to; it is created when szDatabasePath is
 * not an existing database. */
unsigned MsiOpenDatabase(const char *szDatabasePath, const char *szPersist, void **phDatabase)
{
    GError *error = NULL;
    LibmsiDatabase *db;
    if (access(szDatabasePath, F_OK) == 0)
        db = libmsi_database_new(szDatabasePath, LIBMSI_DB_FLAGS_TRANSACT, szPersist, &error);
    else
        db = libmsi_database_new(szPersist, LIBMSI_DB_FLAGS_CREATE, NULL, &error);
    if (!db || !libmsi_database_commit(db, &error)) {
        if (db) g_object_unref(db);
        return failed(error, ERROR_OPEN_FAILED);
    }
    g_object_unref(db);
    db = libmsi_database_new(szPersist, LIBMSI_DB_FLAGS_TRANSACT, NULL, &error);
    if (!db) return failed(error, ERROR_OPEN_FAILED);
    handle *h = new_handle(DATABASE, db);
    h->path = g_strdup(szPersist);
    *phDatabase = h;
    return ERROR_SUCCESS;
}

unsigned MsiDatabaseImport(handle *hDatabase, const gunichar2 *szFolderPath, const gunichar2 *szFileName)
{
    if (!hDatabase || hDatabase->kind != DATABASE) return ERROR_INVALID_HANDLE;
    GError *error = NULL;
    char *folder = utf8(szFolderPath), *file = utf8(szFileName);
    char *path = g_build_filename(folder, file, NULL);
    gboolean ok = libmsi_database_import(LIBMSI_DATABASE(hDatabase->object), path, &error);
    g_free(folder); g_free(file); g_free(path);
    return ok ? ERROR_SUCCESS : failed(error, ERROR_FUNCTION_FAILED);
}

unsigned MsiDatabaseOpenView(handle *hDatabase, const gunichar2 *szQuery, void **phView)
{
    if (!hDatabase || hDatabase->kind != DATABASE) return ERROR_INVALID_HANDLE;
    GError *error = NULL;
    char *query = utf8(szQuery);
    LibmsiQuery *view = libmsi_query_new(LIBMSI_DATABASE(hDatabase->object), query, &error);
    g_free(query);
    if (!view) return failed(error, ERROR_BAD_QUERY_SYNTAX);
    *phView = new_handle(VIEW, view);
    return ERROR_SUCCESS;
}

void *MsiCreateRecord(unsigned cParams)
{
    return new_handle(RECORD, libmsi_record_new(cParams));
}

unsigned MsiRecordSetString(handle *hRecord, unsigned iField, const gunichar2 *szValue)
{
    if (!hRecord || hRecord->kind != RECORD) return ERROR_INVALID_HANDLE;
    char *value = utf8(szValue);
    gboolean ok = libmsi_record_set_string(LIBMSI_RECORD(hRecord->object), iField, value);
    g_free(value);
    return ok ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

unsigned MsiRecordSetStream(handle *hRecord, unsigned iField, const gunichar2 *szFilePath)
{
    if (!hRecord || hRecord->kind != RECORD) return ERROR_INVALID_HANDLE;
    char *path = utf8(szFilePath);
    gboolean ok = libmsi_record_load_stream(LIBMSI_RECORD(hRecord->object), iField, path);
    g_free(path);
    return ok ? ERROR_SUCCESS : ERROR_FUNCTION_FAILED;
}

unsigned MsiViewExecute(handle *hView, handle *hRecord)
{
    if (!hView || hView->kind != VIEW) return ERROR_INVALID_HANDLE;
    GError *error = NULL;
    LibmsiRecord *record = hRecord ? LIBMSI_RECORD(hRecord->object) : NULL;
    return libmsi_query_execute(LIBMSI_QUERY(hView->object), record, &error)
        ? ERROR_SUCCESS : failed(error, ERROR_FUNCTION_FAILED);
}

/* libmsi saves reliably only once per open database, so the file is reopened after each commit. */
unsigned MsiDatabaseCommit(handle *hDatabase)
{
    if (!hDatabase || hDatabase->kind != DATABASE) return ERROR_INVALID_HANDLE;
    GError *error = NULL;
    if (!libmsi_database_commit(LIBMSI_DATABASE(hDatabase->object), &error))
        return failed(error, ERROR_FUNCTION_FAILED);
    g_object_unref(hDatabase->object);
    hDatabase->object = G_OBJECT(libmsi_database_new(hDatabase->path, LIBMSI_DB_FLAGS_TRANSACT, NULL, &error));
    return hDatabase->object ? ERROR_SUCCESS : failed(error, ERROR_OPEN_FAILED);
}

unsigned MsiCloseHandle(handle *h)
{
    if (!h) return ERROR_INVALID_HANDLE;
    if (h->object) g_object_unref(h->object);
    g_free(h->path);
    g_free(h);
    return ERROR_SUCCESS;
}

unsigned MsiEnableUIPreview(handle *hDatabase, void **phPreview)
{
    if (!hDatabase || hDatabase->kind != DATABASE) return ERROR_INVALID_HANDLE;
    handle *h = new_handle(PREVIEW, NULL);
    h->database = hDatabase;
    *phPreview = h;
    return ERROR_SUCCESS;
}

/* Runs a query with the dialog name as its one parameter. */
static LibmsiQuery *select_for(handle *database, const char *sql, const char *dialog)
{
    GError *error = NULL;
    LibmsiQuery *query = libmsi_query_new(LIBMSI_DATABASE(database->object), sql, &error);
    LibmsiRecord *param = libmsi_record_new(1);
    libmsi_record_set_string(param, 1, dialog);
    if (!query || !libmsi_query_execute(query, param, &error)) {
        failed(error, 0);
        if (query) g_object_unref(query);
        query = NULL;
    }
    g_object_unref(param);
    return query;
}

static void print_field(LibmsiRecord *row, unsigned field)
{
    char *text = libmsi_record_is_null(row, field) ? NULL : libmsi_record_get_string(row, field);
    printf("%s", text ? text : "");
    g_free(text);
}

unsigned MsiPreviewDialog(handle *hPreview, const gunichar2 *szDialogName)
{
    if (!hPreview || hPreview->kind != PREVIEW) return ERROR_INVALID_HANDLE;
    char *dialog = utf8(szDialogName);
    handle *database = hPreview->database;
    LibmsiQuery *query = select_for(database,
        "SELECT `Width`, `Height`, `Title` FROM `Dialog` WHERE `Dialog` = ?", dialog);
    LibmsiRecord *row = query ? libmsi_query_fetch(query, NULL) : NULL;
    if (!row) {
        if (query) g_object_unref(query);
        g_free(dialog);
        return ERROR_FUNCTION_FAILED;
    }
    printf("\nDialog %s (%dx%d): ", dialog, libmsi_record_get_int(row, 1), libmsi_record_get_int(row, 2));
    print_field(row, 3);
    printf("\n");
    g_object_unref(row);
    g_object_unref(query);

    query = select_for(database,
        "SELECT `Control`, `Type`, `X`, `Y`, `Width`, `Height`, `Text` FROM `Control` WHERE `Dialog_` = ?", dialog);
    while (query && (row = libmsi_query_fetch(query, NULL))) {
        printf("  ");
        print_field(row, 1);
        printf(" [");
        print_field(row, 2);
        printf("] at %d,%d size %dx%d: ", libmsi_record_get_int(row, 3), libmsi_record_get_int(row, 4),
               libmsi_record_get_int(row, 5), libmsi_record_get_int(row, 6));
        print_field(row, 7);
        printf("\n");
        g_object_unref(row);
    }
    if (query) g_object_unref(query);
    fflush(stdout);
    g_free(dialog);
    return ERROR_SUCCESS;
}
