# Sorption isotherms of the climate sensors (material ids 1710-1721 and 1810-1821).
# DataSensorConverterUtilities runs this script with IronPython, creates one
# rhtSorptionCalculater and calls transformSHTSorptionValue(materialId, temperature)
# for every row: the temperature comes in tenths of a degree Celsius and the
# result goes back in tenths of a percent (moisture content by mass).
#
# Each material has its equilibrium moisture content u20 at the standard climate
# (20 degC, 65 % relative humidity). Warmer air holds the same relative humidity
# with less water bound in the material, so the content falls by the material's
# temperature coefficient k (per degree) away from 20 degC.

class rhtSorptionCalculater(object):
    # last two digits of the material id -> (u20 in %, k per degC)
    MATERIALS = {
        10: (1.8, 0.006),   # cement screed
        11: (0.4, 0.006),   # anhydrite screed
        12: (2.2, 0.006),   # concrete
        13: (0.6, 0.005),   # gypsum plaster
        14: (1.0, 0.005),   # lime plaster
        15: (0.8, 0.005),   # brick
        16: (3.5, 0.006),   # aerated concrete
        17: (2.0, 0.006),   # sand-lime brick
        18: (0.7, 0.005),   # plasterboard
        19: (3.0, 0.006),   # clay
        20: (12.0, 0.008),  # softwood
        21: (11.5, 0.008),  # hardwood
    }

    def sorptionValue(self, materialId, temperature):
        u20, k = self.MATERIALS[int(materialId) % 100]
        return max(0.0, u20 * (1.0 - k * (temperature - 20.0)))

    def transformSHTSorptionValue(self, materialId, temperatureTenths):
        return round(self.sorptionValue(materialId, temperatureTenths / 10.0) * 10.0, 1)
