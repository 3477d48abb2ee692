/*
 * Stand-in for the spectrum-processing library (BKGRemove.dll) that src/ConnectRebin.cs calls,
 * an outside native library that can't be had. It does the work itself:
 *   - BackGroundRemoval: the continuum under the peaks between xmin and xmax by iterative clipping
 *     (each pass lowers a point to the mean of its neighbours at distance p, p = 1..niters);
 *     outside [xmin, xmax] the background is the spectrum itself, so nothing is removed there;
 *   - PeakFitGauss: a least-squares Gaussian fit of the points between LLD and ULD, started from a
 *     log-parabola through the highest points and refined by Gauss-Newton steps;
 *   - PeakSearch: peaks of the net counts found with a Gaussian-smoothed profile, kept when their
 *     significance over the local continuum exceeds the threshold; ROI edges at about +-3 sigma.
 */
#include <math.h>
#include <stdlib.h>
#include <string.h>

#define MAX_ROIS_NUM 20

void BackGroundRemoval(int nBins, const double *x, const double *y, int xmin, int xmax, double *listY, int niters)
{
    (void)x;
    memcpy(listY, y, nBins * sizeof(double));
    if (xmin < 0) xmin = 0;
    if (xmax > nBins - 1) xmax = nBins - 1;
    if (xmax <= xmin) return;
    double *work = malloc(nBins * sizeof(double));
    for (int p = 1; p <= niters; p++) {
        memcpy(work, listY, nBins * sizeof(double));
        for (int i = xmin + p; i <= xmax - p; i++) {
            double mean = (work[i - p] + work[i + p]) / 2.0;
            if (mean < listY[i]) listY[i] = mean;
        }
    }
    free(work);
}

/* Solves the 3x3 system a*d = b in place by Gaussian elimination; returns 0 when singular. */
static int solve3(double a[3][3], double b[3], double d[3])
{
    for (int c = 0; c < 3; c++) {
        int p = c;
        for (int r = c + 1; r < 3; r++) if (fabs(a[r][c]) > fabs(a[p][c])) p = r;
        if (fabs(a[p][c]) < 1e-300) return 0;
        for (int k = 0; k < 3; k++) { double t = a[c][k]; a[c][k] = a[p][k]; a[p][k] = t; }
        double t = b[c]; b[c] = b[p]; b[p] = t;
        for (int r = 0; r < 3; r++) {
            if (r == c) continue;
            double f = a[r][c] / a[c][c];
            for (int k = c; k < 3; k++) a[r][k] -= f * a[c][k];
            b[r] -= f * b[c];
        }
    }
    for (int c = 0; c < 3; c++) d[c] = b[c] / a[c][c];
    return 1;
}

void PeakFitGauss(int nBins, const double *x, const double *y, double LLD, double ULD,
                  double *ampl, double *cent, double *sigma, double *integral, double *chi2)
{
    *ampl = *cent = *sigma = *integral = *chi2 = 0;
    double *xc = malloc(nBins * sizeof(double)), *yc = malloc(nBins * sizeof(double));
    int n = 0, top = -1;
    double width = 0;
    for (int i = 0; i < nBins; i++) {
        double c = (x[i] + x[i + 1]) / 2.0;
        if (c < LLD || c > ULD) continue;
        xc[n] = c; yc[n] = y[i];
        width += x[i + 1] - x[i];
        if (top < 0 || yc[n] > yc[top]) top = n;
        n++;
    }
    if (n < 3 || yc[top] <= 0) { free(xc); free(yc); return; }
    width /= n;

    /* Start: a parabola through the logs of the highest point and its neighbours. */
    double A = yc[top], mu = xc[top], s = width * 2;
    if (top > 0 && top < n - 1 && yc[top - 1] > 0 && yc[top + 1] > 0) {
        double l0 = log(yc[top - 1]), l1 = log(yc[top]), l2 = log(yc[top + 1]);
        double curv = l0 - 2 * l1 + l2;
        if (curv < 0) {
            double h = xc[top + 1] - xc[top];
            s = h * sqrt(-1.0 / curv);
            mu = xc[top] + h * (l0 - l2) / (2 * curv);
            A = exp(l1 - (xc[top] - mu) * (xc[top] - mu) / (2 * s * s));
        }
    }

    /* Gauss-Newton on (A, mu, s). */
    for (int it = 0; it < 50; it++) {
        double JTJ[3][3] = {{0}}, JTr[3] = {0}, d[3];
        for (int i = 0; i < n; i++) {
            double z = (xc[i] - mu) / s, g = exp(-z * z / 2), f = A * g;
            double J[3] = { g, f * z / s, f * z * z / s };
            double r = yc[i] - f;
            for (int a = 0; a < 3; a++) {
                JTr[a] += J[a] * r;
                for (int b = 0; b < 3; b++) JTJ[a][b] += J[a] * J[b];
            }
        }
        if (!solve3(JTJ, JTr, d)) break;
        A += d[0]; mu += d[1]; s += d[2];
        if (s < 0) s = -s;
        if (s < 1e-9 || !isfinite(A + mu + s)) break;
        if (fabs(d[1]) < 1e-9 * (fabs(mu) + 1) && fabs(d[2]) < 1e-9 * s) break;
    }

    double c2 = 0;
    for (int i = 0; i < n; i++) {
        double z = (xc[i] - mu) / s, f = A * exp(-z * z / 2);
        c2 += (yc[i] - f) * (yc[i] - f) / (f > 1 ? f : 1);
    }
    *ampl = A;
    *cent = mu;
    *sigma = s;
    *integral = A * s * sqrt(2 * M_PI) / width;
    *chi2 = n > 3 ? c2 / (n - 3) : c2;
    free(xc); free(yc);
}

int PeakSearch(double sigma, double threshold, const double *x, const double *y, int nBins,
               int *leftEdges, int *rightEdges, int skipOverlaps)
{
    (void)x;
    if (sigma <= 0 || nBins < 3) return 0;
    int half = (int)ceil(3 * sigma);
    double *smooth = calloc(nBins, sizeof(double));
    for (int i = 0; i < nBins; i++) {
        double sum = 0, wsum = 0;
        for (int k = -half; k <= half; k++) {
            if (i + k < 0 || i + k >= nBins) continue;
            double w = exp(-(double)k * k / (2 * sigma * sigma));
            sum += w * y[i + k]; wsum += w;
        }
        smooth[i] = sum / wsum;
    }

    int found = 0, cand[MAX_ROIS_NUM * 4];
    double signif[MAX_ROIS_NUM * 4];
    int inner = (int)ceil(2 * sigma), outer = (int)ceil(5 * sigma);
    for (int i = 1; i < nBins - 1 && found < MAX_ROIS_NUM * 4; i++) {
        if (!(smooth[i] > smooth[i - 1] && smooth[i] >= smooth[i + 1])) continue;
        /* Peak window +-2 sigma; the local continuum is the mean of the side bands out to 5 sigma. */
        double peak = 0, side = 0; int np = 0, ns = 0;
        for (int k = -outer; k <= outer; k++) {
            int j = i + k;
            if (j < 0 || j >= nBins) continue;
            if (abs(k) <= inner) { peak += y[j]; np++; }
            else { side += y[j]; ns++; }
        }
        double continuum = ns > 0 ? side / ns * np : 0;
        double net = peak - continuum;
        double sig = net / sqrt(peak > 1 ? peak : 1);
        if (net > 0 && sig > threshold) { cand[found] = i; signif[found] = sig; found++; }
    }
    free(smooth);

    /* Strongest first; overlapping ones are skipped when asked. */
    int count = 0;
    while (count < MAX_ROIS_NUM) {
        int best = -1;
        for (int c = 0; c < found; c++) if (signif[c] > 0 && (best < 0 || signif[c] > signif[best])) best = c;
        if (best < 0) break;
        int l = cand[best] - half, r = cand[best] + half;
        if (l < 0) l = 0;
        if (r > nBins - 1) r = nBins - 1;
        signif[best] = 0;
        int overlaps = 0;
        for (int k = 0; k < count; k++) if (l <= rightEdges[k] && r >= leftEdges[k]) overlaps = 1;
        if (overlaps && skipOverlaps) continue;
        leftEdges[count] = l; rightEdges[count] = r; count++;
    }
    /* Sorted by position. */
    for (int a = 1; a < count; a++)
        for (int b = a; b > 0 && leftEdges[b] < leftEdges[b - 1]; b--) {
            int t = leftEdges[b]; leftEdges[b] = leftEdges[b - 1]; leftEdges[b - 1] = t;
            t = rightEdges[b]; rightEdges[b] = rightEdges[b - 1]; rightEdges[b - 1] = t;
        }
    return count;
}
