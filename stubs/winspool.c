/*
 * Stand-in for the Windows print spooler API (winspool.drv), built as libwinspool.drv.so for Mono.
 * It has just the calls that PeripheralTools.PrinterWriteInTextMode makes, and hands each document
 * to the CUPS queue of the same name. A failed call returns 0 and sets the Windows error code.
 */
#include <cups/cups.h>
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_GEN_FAILURE 31
#define ERROR_INVALID_PRINTER_NAME 1801

typedef struct
{
    char *pDocName;
    char *pOutputFile;
    char *pDatatype;
} DOC_INFO_1A;

typedef struct
{
    char *Name;
    int JobId;
} PRINTER;

static int Fail(int Error)
{
    errno = Error;
    return 0;
}

int OpenPrinterA(const char *pPrinterName, PRINTER **phPrinter, void *pDefault)
{
    cups_dest_t *Destination = cupsGetNamedDest(CUPS_HTTP_DEFAULT, pPrinterName, NULL);

    if (Destination == NULL)
        return Fail(ERROR_INVALID_PRINTER_NAME);

    cupsFreeDests(1, Destination);

    *phPrinter = calloc(1, sizeof(PRINTER));
    (*phPrinter)->Name = strdup(pPrinterName);
    return 1;
}

uint32_t StartDocPrinterA(PRINTER *hPrinter, uint32_t Level, DOC_INFO_1A *pDocInfo)
{
    const char *Format = strcmp(pDocInfo->pDatatype, "RAW") == 0 ? CUPS_FORMAT_RAW : CUPS_FORMAT_AUTO;

    hPrinter->JobId = cupsCreateJob(CUPS_HTTP_DEFAULT, hPrinter->Name, pDocInfo->pDocName, 0, NULL);

    if (hPrinter->JobId == 0 || cupsStartDocument(CUPS_HTTP_DEFAULT, hPrinter->Name, hPrinter->JobId, pDocInfo->pDocName, Format, 1) != HTTP_STATUS_CONTINUE)
        return Fail(ERROR_GEN_FAILURE);

    return hPrinter->JobId;
}

int StartPagePrinter(PRINTER *hPrinter)
{
    return hPrinter->JobId != 0 ? 1 : Fail(ERROR_GEN_FAILURE);
}

int WritePrinter(PRINTER *hPrinter, const void *pBuf, uint32_t cbBuf, uint32_t *pcWritten)
{
    if (hPrinter->JobId == 0 || cupsWriteRequestData(CUPS_HTTP_DEFAULT, pBuf, cbBuf) != HTTP_STATUS_CONTINUE)
        return Fail(ERROR_GEN_FAILURE);

    *pcWritten = cbBuf;
    return 1;
}

int EndPagePrinter(PRINTER *hPrinter)
{
    return hPrinter->JobId != 0 ? 1 : Fail(ERROR_GEN_FAILURE);
}

int EndDocPrinter(PRINTER *hPrinter)
{
    int Finished = hPrinter->JobId != 0 && cupsFinishDocument(CUPS_HTTP_DEFAULT, hPrinter->Name) == IPP_STATUS_OK;

    hPrinter->JobId = 0;
    return Finished ? 1 : Fail(ERROR_GEN_FAILURE);
}

int ClosePrinter(PRINTER *hPrinter)
{
    free(hPrinter->Name);
    free(hPrinter);
    return 1;
}
