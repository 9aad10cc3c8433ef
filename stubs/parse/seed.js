// Loads seed.json into the cloud once (appDbVersion, written last, marks it loaded) and makes the class the app's own saves go to.
const url = process.env.PARSE_SERVER_URL || 'http://localhost:1337/parse';
const headers = {
  'X-Parse-Application-Id': process.env.PARSE_APP_ID || 'valdalor',
  'X-Parse-Master-Key': process.env.PARSE_MASTER_KEY || 'valdalor-master',
  'Content-Type': 'application/json',
};

async function send(method, path, body) {
  const res = await fetch(url + path, { method, headers, body: body && JSON.stringify(body) });
  const json = await res.json();
  if (!res.ok && json.code !== 103) throw new Error(method + ' ' + path + ': ' + JSON.stringify(json));
  return json;
}

(async () => {
  const loaded = await send('GET', '/classes/appDbVersion?limit=1');
  if (loaded.results.length) return console.log('cloud data already loaded');
  await send('POST', '/schemas/ColorsAnalysis', {
    className: 'ColorsAnalysis',
    fields: { ColorCode: { type: 'String' }, ColorName: { type: 'String' }, Section: { type: 'String' } },
  });
  const seed = require('./seed.json');
  for (const [cls, rows] of Object.entries(seed)) {
    for (const row of rows) {
      if (cls === 'StoreLocatore') row.location = { __type: 'GeoPoint', latitude: +row.Latitude, longitude: +row.Longitude };
      await send('POST', '/classes/' + cls, row);
    }
    console.log('loaded ' + rows.length + ' ' + cls);
  }
})().catch((e) => { console.error(e.message); process.exit(1); });
